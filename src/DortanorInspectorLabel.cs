using UnityEngine;

/// <summary>
/// Inspector label of a field; keySet ("key,value;key,value") pairs keys with this field's values,
/// keyGet names the key under which the field shows
/// </summary>
public class DortanorInspectorLabelAttribute : PropertyAttribute {
    public string label;
    public string keySet;
    public string keyGet;
    public DortanorInspectorLabelAttribute(string label) {
        this.label = label;
    }
}
