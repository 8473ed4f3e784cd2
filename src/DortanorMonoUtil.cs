/*
 * Extension methods for Transforms and GameObjects. They reset local transform values, set a layer
 * down a whole hierarchy, restart particle systems, and measure the longest particle duration.
 * They also get or add a component and search a hierarchy by name breadth first. The static vec,
 * quat and transQueue fields are scratch state shared by every call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Unity3D function expansion
/// </summary>
public static class DortanorMonoUtil {

    #region 坐标

    /// <summary>
    /// Work queue for FindAllChild, cleared at the start and at each exit so no entries carry over
    /// between searches.
    /// </summary>
    private static Queue<Transform> transQueue = new Queue<Transform>();
    private static Vector3 vec;
    private static Quaternion quat;
    /// <summary>
    /// reset pos
    /// </summary>
    /// <param name="tr"></param>
    public static void ResetLocal(this Transform tr) {
        // Identity values: zero position, the identity quaternion (w = 1) and unit scale.
        vec.Set(0, 0, 0);
        tr.localPosition = vec;
        quat.Set(0, 0, 0, 1.0f);

        tr.localRotation = quat;
        vec.Set(1, 1, 1);
        tr.localScale = vec;
    }
    /// <summary>
    /// reset pos
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="parent">New parent</param>
    public static void ResetLocal(this Transform tr, Transform parent) {
        // The parent is assigned before the reset, so the zeroed local values place the object
        // exactly at the new parent's origin.
        tr.parent = parent;
        ResetLocal(tr);
    }

    #endregion

    #region 粒子

    /// <summary>
    /// 随便设置GameObject的layer
    /// </summary>
    /// <param name="layer"></param>
    public static void SetLayer(this GameObject obj, int layer) {
        if (obj != null) {
            obj.layer = layer;
            Transform ts = obj.transform;
            // Recurses depth first through every descendant. A null object ends that branch.
            for (int i = 0, cnt = ts.childCount; i < cnt; i++) {
                SetLayer(ts.GetChild(i).gameObject, layer);
            }
        }
    }
    /// <summary>
    /// player particle
    /// </summary>
    /// <param name="go"></param>
    public static void PlayParticle(this GameObject go) {
        if (null == go) return;
        go.SetActive(true);
        // Without the includeInactive argument, systems on inactive children are not returned.
        // Only go itself is activated above.
        ParticleSystem[] ParticleSystems = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < ParticleSystems.Length; i++) {
            if (ParticleSystems[i] != null) {
                // A running system is stopped and cleared so that Play restarts it from the
                // beginning.
                if (ParticleSystems[i].isPlaying) {
                    ParticleSystems[i].Stop();
                    ParticleSystems[i].Clear();
                }

                ParticleSystems[i].Play();
            }
        }
    }
    /// <summary>
    /// get particle length
    /// </summary>
    public static float GetParticleLength(this GameObject go) {
        float length = 0;
        if (null != go) {
            // Passing true also includes systems on inactive children.
            ParticleSystem[] parts = go.GetComponentsInChildren<ParticleSystem>(true);
            if (parts != null) {
                for (int i = 0, cnt = parts.Length; i < cnt; i++) {
                    // Takes the largest duration plus delay. For example, systems (2, 0.5) and
                    // (1.8, 1) give max(2.5, 2.8) = 2.8. A null object or no systems returns 0.
                    length = Mathf.Max(length, parts[i].duration + parts[i].startDelay);
                }
            }
        }
        return length;
    }

    #endregion

    /// <summary>
    /// 兼容初始化添加组件用
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static T GetComponentOrAdd<T>(this GameObject obj) where T : Component {
        // Returns an existing component when there is one, so repeated calls add at most one.
        T com = obj.GetComponent<T>();
        if (com == null)
            com = obj.AddComponent<T>();
        return com;
    }

    #region 查找自己子集的孙集
    /// <summary>
    /// Recursive lookup of all child
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="findName"></param>
    /// <returns></returns>
    public static Transform FindAllChild(this Transform trans, string findName) {
        if (trans == null)
            return null;

        transQueue.Clear();
        transQueue.Enqueue(trans);
        // 广度优先搜索 没有用到递归
        while (transQueue.Count > 0) {
            Transform item = transQueue.Dequeue();
            int count = item.childCount;

            for (int i = 0; i < count; i++) {
                Transform tran = item.GetChild(i);
                // Children are compared when dequeued from their parent, so the shallowest match
                // in child order wins, and the root itself is never compared.
                if (tran.name == findName) {
                    transQueue.Clear();
                    return tran;
                }
                else {
                    transQueue.Enqueue(tran);
                }
            }
        }

        transQueue.Clear();
        return null;
    }
    #endregion
}
