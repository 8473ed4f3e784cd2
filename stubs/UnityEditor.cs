// Stand-in for the Unity editor (UnityEditor), holding only what src/ uses; it draws a field as a line on standard output.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEditor {
    public class CustomPropertyDrawer : Attribute {
        public CustomPropertyDrawer(Type type) { }
    }

    public class PropertyDrawer {
        public PropertyAttribute attribute;

        public virtual void OnGUI(Rect position, SerializedProperty property, GUIContent label) { }
        public virtual float GetPropertyHeight(SerializedProperty property, GUIContent label) {
            return 16;
        }
    }

    public class SerializedObject {
        public Object targetObject;
        public SerializedObject(Object obj) {
            targetObject = obj;
        }
        public SerializedProperty FindProperty(string propertyPath) {
            return new SerializedProperty { serializedObject = this, name = propertyPath };
        }
    }

    public class SerializedProperty {
        public SerializedObject serializedObject;
        public string name;
    }

    public static class EditorGUI {
        public static void PropertyField(Rect position, SerializedProperty property, GUIContent label, bool includeChildren) {
            Object target = property.serializedObject.targetObject;
            // Unity draws an inspector control here; this stub instead prints the label and the
            // field's value, read by reflection, and ignores position and includeChildren.
            Console.WriteLine($"{label.text}: {target.GetType().GetField(property.name).GetValue(target)}");
        }
    }
}
