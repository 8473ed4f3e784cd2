// Stand-in for the Unity engine (UnityEngine), holding only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine {
    public enum Space { World, Self }

    public class Object {
        public virtual string name { get; set; }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;
    }

    public class MonoBehaviour : Component { }

    public abstract class PropertyAttribute : Attribute { }

    public struct Rect { }

    public class GUIContent {
        public string text;
        public GUIContent(string text) {
            this.text = text;
        }
    }

    public class GameObject : Object {
        private readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }
        public void SetActive(bool value) {
            // This only sets the flag; Unity also runs OnEnable or OnDisable on the object's
            // scripts.
            activeSelf = value;
        }
        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }
        // Runs the new component's Awake, as the engine does.
        public T AddComponent<T>() where T : Component {
            T com = Activator.CreateInstance<T>();
            com.gameObject = this;
            components.Add(com);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(com, null);
            return com;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
            if (!includeInactive && !activeSelf)
                return new T[0];
            IEnumerable<T> found = components.OfType<T>();
            for (int i = 0; i < transform.childCount; i++)
                found = found.Concat(transform.GetChild(i).gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }
    }

    public class Transform : Component {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion { w = 1 };
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent {
            // This setter keeps the local position, rotation and scale unchanged, whereas Unity's
            // parent setter keeps the world placement and adjusts the local values.
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) {
            return children[index];
        }
        public void Rotate(Vector3 eulers, Space relativeTo) {
            Turn(Numerics.Quaternion.CreateFromYawPitchRoll(Radians(eulers.y), Radians(eulers.x), Radians(eulers.z)), relativeTo);
        }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) {
            Turn(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(new Numerics.Vector3(axis.x, axis.y, axis.z)), Radians(angle)), relativeTo);
        }
        // After localRotation for Space.Self, before it for Space.World.
        private void Turn(Numerics.Quaternion turn, Space relativeTo) {
            var rotation = new Numerics.Quaternion(localRotation.x, localRotation.y, localRotation.z, localRotation.w);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
            localRotation.Set(rotation.X, rotation.Y, rotation.Z, rotation.W);
        }
        private static float Radians(float degrees) {
            return degrees * MathF.PI / 180;
        }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public void Set(float newX, float newY, float newZ) {
            this = new Vector3(newX, newY, newZ);
        }
        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
        public override string ToString() {
            return $"({x:F1}, {y:F1}, {z:F1})";
        }
    }

    public struct Quaternion {
        public float x, y, z, w;
        public void Set(float newX, float newY, float newZ, float newW) {
            x = newX;
            y = newY;
            z = newZ;
            w = newW;
        }
        public override string ToString() {
            return $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
        }
    }

    public static class Time {
        /// <summary>
        /// This is a writable field here, while in Unity it is read-only and the engine sets it
        /// each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Mathf {
        public static float Max(float a, float b) {
            return Math.Max(a, b);
        }
    }

    public class ParticleSystem : Component {
        public float duration;
        public float startDelay;
        public int particleCount;
        public bool isPlaying { get; private set; }

        public void Play() {
            // This starts only this system; Unity's Play() with no argument also starts child
            // particle systems.
            isPlaying = true;
        }
        public void Stop() {
            isPlaying = false;
        }
        public void Clear() {
            particleCount = 0;
        }
    }
}
