using UnityEditor;
using UnityEngine;

#region 内部类【注释】


/// <summary>
/// 自定义inspector参考样式类型
/// </summary>
public enum DortanorInspectorType {

    #region 注释【类型：char格式(数字->格式1))】

    /// <summary>
    /// char '0' 默认
    /// </summary>
    NONE = 0,
    /// <summary>
    /// char '1' string label(字符串)格式
    /// </summary>
    LABEL,
    /// <summary>
    ///  char '2' tag(标签)格式
    /// </summary>
    TAG,
    /// <summary>
    ///  char '3' button(按键)格式 
    /// </summary>
    BUTTON,
    /// <summary>
    /// char '4' hide(排除)格式 
    /// </summary>
    HIDE,
    /// <summary>
    /// char '5' BOX_START(盒子参考点开始)格式
    /// </summary>
    BOX_START,
    /// <summary>
    /// char '6' BOX_END(盒子参考点结束)格式 
    /// </summary>
    BOX_END,
    /// <summary>
    /// char '7' BAR(进度条)格式
    /// </summary>
    BAR,

    #endregion

}
#endregion
