/*
 * Holds the shared menu path prefix and menu order constants, and returns the internal version
 * string through GetVer.
 */
using UnityEditor;
using UnityEngine;

/// <summary>
/// 框架基础工具
/// </summary>
public static class DortanorMenuCom {
    public const string NAME_DORTANOR = "┣Dortanor┫/";
    public const int ORDE_DORTANOR = 100;
    /// <summary>
    /// Derived order value: 100 + 500 gives 600.
    /// </summary>
    public const int ORDE_DOTWEEN = ORDE_DORTANOR + 500;

    public static string GetVer() {
        return DortanorVer.VERSION;
    }
}
internal class DortanorVer
{
    public const string VERSION = "2017/08/03 10:14";
}
