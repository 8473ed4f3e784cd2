/*
 * Pools items on a stack. ShowItem pops the most recently returned item, or calls the supplied
 * factory when the stack is empty. HideItem pushes an item back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简易对象池，需要外部未复用对象队列的创建
/// 这样子减少这个对象池的代码逻辑，方便理解
/// 必须强制搭配使用其它外部会使用逻辑
/// </summary>
public class DortanorEasyPool<T> {

    private Func<T> creatFunc;
    private Stack<T> list = new Stack<T>();
    public DortanorEasyPool(Func<T> creatFunc) {
        this.creatFunc = creatFunc;
    }
    public T ShowItem() {
        T t;
        if (list.Count > 0)
            t = list.Pop();
        else t = creatFunc.Invoke();
        return t;
    }
    public void HideItem(T t) {
        // Items are not checked, so an item pushed twice is handed out by two later ShowItem
        // calls.
        list.Push(t);
    }

}
