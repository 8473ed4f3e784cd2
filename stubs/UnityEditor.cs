// Stand-in for the Unity editor (UnityEditor), holding only what src/ uses.
using System;

namespace UnityEditor {
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomPropertyDrawer : Attribute {
        public CustomPropertyDrawer(Type type) { }
    }
}
