/*
 * Sends the Escape key to the most recently registered IEscapeBackable, which is kept in a static
 * stack. The first Register creates an unsaved listener object that survives scene loads and whose
 * Update calls HandleEscape on each Escape press. Destroyed Unity objects are pruned from the
 * stack before each register and each press.
 */
using System.Collections.Generic;
using UnityEngine;

// The last registered backable gets the Escape (Android back) key.
public static class EscapeButtonHandler
{
    static readonly PseudoStack<IEscapeBackable> stack = new PseudoStack<IEscapeBackable>();
    static EscapeButtonListener listener;

    public static void Register(IEscapeBackable backable)
    {
        if (listener == null)
        {
            var go = new GameObject("EscapeButtonHandler");
            go.hideFlags = HideFlags.DontSave;
            Object.DontDestroyOnLoad(go);
            listener = go.AddComponent<EscapeButtonListener>();
        }
        RemoveDestroyed();
        stack.RemoveFromEnd(backable);
        stack.Push(backable);
    }

    public static void Deregister(IEscapeBackable backable)
    {
        stack.RemoveFromEnd(backable);
    }

    public static void HandleEscape()
    {
        RemoveDestroyed();
        IEscapeBackable top = stack.Peek();
        if (top != null)
            top.EscapeButtonAction();
    }

    public static void DebugPrint()
    {
        var names = new List<string>();
        foreach (IEscapeBackable b in stack)
            names.Add(b is Object o ? o.name : b.GetType().Name);
        Debug.Log("[EscapeButtonHandler] stack (" + stack.Count + "): " + string.Join(", ", names));
    }

    static void RemoveDestroyed()
    {
        // Unity's overloaded truth test is false for a destroyed object, so stale components are
        // dropped, while backables that are not Unity objects are always kept.
        stack.RemoveAll(b => b is Object o && !o);
    }
}
