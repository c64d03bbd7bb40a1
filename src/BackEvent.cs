/*
 * Keeps a static stack of back handlers: Register moves a handler to the front, and Back runs only
 * the front one, or drops it if it has no target object. Back returns whether any handler was
 * registered.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BackEvent
{
    static List<Action> listBack = new List<Action>();

    /// <summary>
    /// 注册
    /// </summary>
    static public void Register(Action action)
    {
        if (listBack.Contains(action))
        {
            listBack.Remove(action);
        }

        listBack.Insert(0, action);
    }

    /// <summary>
    /// 反注册
    /// </summary>
    static public void UnRegister(Action action)
    {
        if (listBack.Contains(action))
        {
            listBack.Remove(action);
        }
    }

    /// <summary>
    /// 什么时候执行返回操作
    /// </summary>
    static public bool Back()
    {
        if (listBack.Count > 0)
        {
            if (listBack[0].Target != null)
            {
                // A handler that runs stays on the stack, so each caller must UnRegister itself
                // when its screen closes.
                listBack[0]();
            }
            else
            {
                listBack.RemoveAt(0);
            }

            return true;
        }

        return false;
    }

    static public void Clear()
    {
        listBack.Clear();
    }
}
