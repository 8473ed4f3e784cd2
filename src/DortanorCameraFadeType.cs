/*
 * Fade direction flags, where InOut sets both the In and Out bits and so has the value 3.
 */
using UnityEngine;

public enum DortanorCameraFadeType {
    In = 1,
    Out = 2,
    InOut = In | Out,
}
