// Plays the Unity engine's and editor's part: builds a scene, draws the inspector and runs four frames.
using System;
using System.Reflection;
using UnityEditor;
using UnityEngine;

// The factory runs only when the pool has no hidden object to hand back.
var pool = new DortanorEasyPool<GameObject>(() => new GameObject("Rotator"));
GameObject rotator = pool.ShowItem();
pool.HideItem(rotator);
// The pool hands back the most recently hidden item, so this comparison prints True.
Console.WriteLine($"Dortanor {DortanorMenuCom.GetVer()}; the pool hands back the hidden object: {pool.ShowItem() == rotator}");

var root = new GameObject("Root");
// ResetLocal makes Root the parent of the rotator, which the following FindAllChild search depends
// on.
rotator.transform.ResetLocal(root.transform);
Transform found = root.transform.FindAllChild("Rotator");
var rotation = found.gameObject.GetComponentOrAdd<DortanorMonoRotation>();
var effect = new GameObject("Effect");
effect.transform.parent = found;
var particles = effect.AddComponent<ParticleSystem>();
particles.duration = 2;
particles.startDelay = 0.5f;
// The layer is set after Effect is attached, so the printed layer of Effect shows that SetLayer
// reached an object two levels below Root.
root.SetLayer(5);
root.PlayParticle();
// Effect's system is the only one in the tree, so the particle length is its startDelay plus
// duration: 0.5 + 2 = 2.5.
Console.WriteLine($"layer of Effect: {effect.layer}; playing: {particles.isPlaying}; particle length: {root.GetParticleLength()}");

// args[0] chooses the mode and the rest must parse as floats; fewer than three values, or fewer
// than four in angle mode, throws IndexOutOfRangeException.
float[] values = Array.ConvertAll(args[1..], float.Parse);
var vector = new Vector3(values[0], values[1], values[2]);
rotation.isAngle = args[0] == "angle";
if (rotation.isAngle) {
    rotation.rotAxis = vector;
    rotation.rotAngle = values[3];
}
else rotation.rotSpeed = vector;

Console.WriteLine("Inspector:");
var serialized = new SerializedObject(rotation);
foreach (FieldInfo field in typeof(DortanorMonoRotation).GetFields()) {
    var drawer = new DortanorInspectorLabelDrawer { attribute = field.GetCustomAttribute<DortanorInspectorLabelAttribute>() };
    drawer.OnGUI(new Rect(), serialized.FindProperty(field.Name), new GUIContent(field.Name));
}

// Update is non-public, so reflection calls it in place of the engine's frame loop.
MethodInfo update = typeof(DortanorMonoRotation).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
// Four frames of 0.25 s add up to one second of rotation.
Time.deltaTime = 0.25f;
for (int frame = 1; frame <= 4; frame++) {
    update.Invoke(rotation, null);
    Console.WriteLine($"frame {frame}: localRotation {found.localRotation}");
}
