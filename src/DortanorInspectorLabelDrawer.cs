/*
 * Draws fields marked with DortanorInspectorLabelAttribute under the attribute's label, and hides
 * them on a condition checked by IsShown. OnGUI and GetPropertyHeight both ask IsShown, so a
 * hidden field neither draws nor takes height.
 */
using System.Reflection;
using UnityEditor;
using UnityEngine;

/// <summary>
/// Draws a DortanorInspectorLabel field under its label, or hides it
/// </summary>
[CustomPropertyDrawer(typeof(DortanorInspectorLabelAttribute))]
public class DortanorInspectorLabelDrawer : PropertyDrawer {

    public override void OnGUI(Rect position, SerializedProperty property, GUIContent label) {
        if (IsShown(property))
            EditorGUI.PropertyField(position, property, new GUIContent(((DortanorInspectorLabelAttribute)attribute).label), true);
    }

    public override float GetPropertyHeight(SerializedProperty property, GUIContent label) {
        return IsShown(property) ? base.GetPropertyHeight(property, label) : 0;
    }

    /// <summary>
    /// Hidden while a field whose keySet names this keyGet holds another value than the paired one
    /// </summary>
    private bool IsShown(SerializedProperty property) {
        string keyGet = ((DortanorInspectorLabelAttribute)attribute).keyGet;
        // A field with no keyGet is always shown.
        if (string.IsNullOrEmpty(keyGet))
            return true;
        Object target = property.serializedObject.targetObject;
        // GetFields without binding flags returns only public fields, so only public controlling
        // fields are checked.
        foreach (FieldInfo field in target.GetType().GetFields()) {
            var label = field.GetCustomAttribute<DortanorInspectorLabelAttribute>();
            if (label == null || string.IsNullOrEmpty(label.keySet))
                continue;
            foreach (string pair in label.keySet.Split(';')) {
                string[] keyValue = pair.Split(',');
                // Values are compared as their ToString text, and any one mismatching pair hides
                // the field: with keySet "mode,A;mode,B" and a current value of A, the pair mode,B
                // fails.
                if (keyValue[0] == keyGet && keyValue[1] != field.GetValue(target).ToString())
                    return false;
            }
        }
        return true;
    }
}
