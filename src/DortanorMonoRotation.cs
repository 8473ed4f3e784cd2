/*
 * Spins its object every frame in the chosen space. When isAngle is set, it turns around rotAxis
 * by rotAngle degrees per second. Otherwise it applies rotSpeed as per-second Euler angles.
 */
using UnityEngine;

/// <summary>
/// 让物体旋转
/// </summary>
public class DortanorMonoRotation : MonoBehaviour {
    [DortanorInspectorLabel("参考坐标系")]
    public Space rotSpace = Space.Self;

    [DortanorInspectorLabel("轴旋转", keySet = "angle,True;rot,False")]
    public bool isAngle = false;

    /// <summary>
    /// Cached in Awake so that Update reuses it each frame.
    /// </summary>
    private Transform trans;

    //==== rotAngle

    [DortanorInspectorLabel("旋转速度", keyGet = "rot")]
    public Vector3 rotSpeed;

    //==== otherAngle

    [DortanorInspectorLabel("旋转轴", keyGet = "angle")]
    public Vector3 rotAxis;

    [DortanorInspectorLabel("旋转速度", keyGet = "angle")]
    public float rotAngle;

    void Awake() {
        trans = transform;
    }
    void Update() {
        // Multiplying by deltaTime keeps the rate per second regardless of frame rate.
        if (isAngle)
            trans.Rotate(rotAxis, rotAngle * Time.deltaTime, rotSpace);
        else
            trans.Rotate(rotSpeed * Time.deltaTime, rotSpace);
    }
}
