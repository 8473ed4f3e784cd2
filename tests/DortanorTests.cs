/*
 * Xunit tests that build small hierarchies with the engine stubs and check the pool, the rotation
 * component, the transform and game-object helpers, and the inspector drawer against exact
 * expected values. Each test makes its own objects. Time.deltaTime and the Console output writer
 * are static, though, so tests that set them share that state. Child builds each hierarchy through
 * the parent setter, in creation order, and the search test depends on that order.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using Xunit;

public class DortanorTests {

    private static GameObject Child(GameObject parent, string name) {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    [Fact]
    public void PoolShowsLastHiddenAndCreatesOnlyWhenEmpty() {
        int created = 0;
        // The factory returns how many times it has run, so items are numbered 1, 2, 3 in creation
        // order, and created counts the factory calls.
        var pool = new DortanorEasyPool<int>(() => ++created);
        int first = pool.ShowItem(), second = pool.ShowItem();
        pool.HideItem(first);
        pool.HideItem(second);
        // Hidden items come back last in, first out: 2 before 1, with no factory call.
        Assert.Equal(second, pool.ShowItem());
        Assert.Equal(first, pool.ShowItem());
        Assert.Equal(2, created);
        // Once both hidden items are handed out, the pool calls the factory again, which returns
        // 3.
        Assert.Equal(3, pool.ShowItem());
    }

    [Fact]
    public void RotationTurnsByDeltaTimeInBothModes() {
        MethodInfo update = typeof(DortanorMonoRotation).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
        // At 0.5 s per frame, one Update should turn each rotator 45 degrees: 90 degrees per
        // second times 0.5 in both modes.
        Time.deltaTime = 0.5f;
        var speed = new GameObject("Speed").AddComponent<DortanorMonoRotation>();
        speed.rotSpeed = new Vector3(0, 90, 0);
        update.Invoke(speed, null);
        var angle = new GameObject("Angle").AddComponent<DortanorMonoRotation>();
        angle.isAngle = true;
        // The axis has length 2, yet the expected x of 0.3827 matches a 45 degree turn about the
        // unit x axis, so the axis length must not scale the turn.
        angle.rotAxis = new Vector3(2, 0, 0);
        angle.rotAngle = 90;
        update.Invoke(angle, null);
        Quaternion turned = speed.transform.localRotation;
        // A 45 degree turn about one axis gives sin(22.5°) ≈ 0.3827 on that axis and cos(22.5°) ≈
        // 0.9239 for w.
        Assert.Equal(0.3827, turned.y, 4);
        Assert.Equal(0.9239, turned.w, 4);
        turned = angle.transform.localRotation;
        Assert.Equal(0.3827, turned.x, 4);
        Assert.Equal(0.9239, turned.w, 4);
    }

    [Fact]
    public void ResetLocalReparentsThenResets() {
        Transform root = new GameObject("Root").transform;
        Transform tr = new GameObject("Child").transform;
        tr.localPosition = new Vector3(1, 2, 3);
        tr.localScale = new Vector3(2, 2, 2);
        // A 30 degree turn makes the rotation differ from identity, so the reset to (0, 0, 0, 1)
        // can be observed.
        tr.Rotate(new Vector3(0, 30, 0), Space.Self);
        tr.ResetLocal(root);
        Assert.Same(tr, root.GetChild(0));
        Assert.Equal(new Vector3(0, 0, 0), tr.localPosition);
        Assert.Equal(new Quaternion { w = 1 }, tr.localRotation);
        Assert.Equal(new Vector3(1, 1, 1), tr.localScale);
    }

    [Fact]
    public void SetLayerReachesSubtreeAndPassesOverNull() {
        var root = new GameObject("Root");
        GameObject grandchild = Child(Child(root, "Child"), "Grandchild");
        // Grandchild sits two levels down, so the layer must pass through Child. The null call
        // after the assert passes only if SetLayer returns without throwing.
        root.SetLayer(8);
        Assert.Equal(8, grandchild.layer);
        ((GameObject)null).SetLayer(8);
    }

    [Fact]
    public void PlayParticleRestartsRunningAndPlaysIdle() {
        var root = new GameObject("Root");
        var running = root.AddComponent<ParticleSystem>();
        running.Play();
        running.particleCount = 5;
        var idle = Child(root, "Idle").AddComponent<ParticleSystem>();
        // The test starts from an inactive root and expects PlayParticle to make it active again
        // and to reach a system on a child.
        root.SetActive(false);
        root.PlayParticle();
        Assert.True(root.activeSelf);
        Assert.True(running.isPlaying);
        // The system that was already running is cleared (its count goes from 5 to 0) and stays
        // playing.
        Assert.Equal(0, running.particleCount);
        Assert.True(idle.isPlaying);
    }

    [Fact]
    public void ParticleLengthTakesLongestWithDelayIncludingInactive() {
        var root = new GameObject("Root");
        root.AddComponent<ParticleSystem>().duration = 2.2f;
        GameObject hidden = Child(root, "Hidden");
        var delayed = hidden.AddComponent<ParticleSystem>();
        delayed.duration = 2;
        delayed.startDelay = 0.5f;
        // The stub returns nothing from an inactive object unless includeInactive is true. So 2.5
        // (0.5 delay + 2 duration) can only come from the hidden child, and it beats the root's
        // 2.2.
        hidden.SetActive(false);
        Assert.Equal(2.5f, root.GetParticleLength());
        // A null GameObject is expected to give 0 rather than throw.
        Assert.Equal(0, ((GameObject)null).GetParticleLength());
    }

    [Fact]
    public void GetComponentOrAddKeepsTheFirst() {
        var go = new GameObject("Go");
        var first = go.GetComponentOrAdd<ParticleSystem>();
        Assert.NotNull(first);
        // The second call must return the existing component rather than add another.
        Assert.Same(first, go.GetComponentOrAdd<ParticleSystem>());
    }

    [Fact]
    public void FindAllChildGivesShallowestMatchNeverRoot() {
        // The root carries the searched name, and matches sit at depth 1 and depth 2. The depth-2
        // match is attached first, yet the depth-1 match is expected.
        var root = new GameObject("Target");
        Child(Child(root, "A"), "Target");
        GameObject shallow = Child(root, "Target");
        Assert.Same(shallow.transform, root.transform.FindAllChild("Target"));
        // A childless object whose own name matches gives null, so the search never counts the
        // object it starts from.
        Assert.Null(shallow.transform.FindAllChild("Target"));
        Assert.Null(((Transform)null).FindAllChild("Target"));
    }

    [Fact]
    public void InspectorShowsFieldsUnderLabelsByIsAngle() {
        var rotation = new GameObject("Rotator").AddComponent<DortanorMonoRotation>();
        var serialized = new SerializedObject(rotation);
        // Each call redirects Console to a fresh writer, because the stub PropertyField prints
        // "label: value" per drawn field, in the order GetFields returns.
        string Draw() {
            var output = new StringWriter();
            Console.SetOut(output);
            foreach (FieldInfo field in typeof(DortanorMonoRotation).GetFields()) {
                var drawer = new DortanorInspectorLabelDrawer { attribute = field.GetCustomAttribute<DortanorInspectorLabelAttribute>() };
                drawer.OnGUI(new Rect(), serialized.FindProperty(field.Name), new GUIContent(field.Name));
            }
            return output.ToString();
        }
        Assert.Equal("参考坐标系: Self\n轴旋转: False\n旋转速度: (0.0, 0.0, 0.0)\n", Draw());
        rotation.isAngle = true;
        // With isAngle true, an axis line appears, and the speed label shows a plain 0 instead of
        // a vector, so a float field is drawn under that label.
        Assert.Equal("参考坐标系: Self\n轴旋转: True\n旋转轴: (0.0, 0.0, 0.0)\n旋转速度: 0\n", Draw());
    }
}
