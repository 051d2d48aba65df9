using System;
using UnityEngine;

/// <summary>
/// Delegate forms of Unity's by-name Invoke/CancelInvoke; the method must belong to the behaviour itself.
/// </summary>
public static class MonoBehaviourExtensions
{
    public static void Invoke(this MonoBehaviour behaviour, Action method, float time)
    {
        behaviour.Invoke(MethodName(behaviour, method), time);
    }

    public static void CancelInvoke(this MonoBehaviour behaviour, Action method)
    {
        behaviour.CancelInvoke(MethodName(behaviour, method));
    }

    private static string MethodName(MonoBehaviour behaviour, Action method)
    {
        if (!ReferenceEquals(method.Target, behaviour))
            throw new ArgumentException("Invoke needs a method of the behaviour itself: " + method.Method.Name);
        return method.Method.Name;
    }
}
