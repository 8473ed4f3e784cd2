/*
 * Internal enum naming the tool views: tool, log, time scale and FPS.
 */
using UnityEditor;
using UnityEngine;

internal enum ToolViewType {
    TOOL, LOG, TIME_SCALE, FPS,
}
