/*
 * Adds stack operations to a serializable List, with the list's end as the stack top; Pop and Peek
 * return default(T) instead of throwing when empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PseudoStack<T> : List<T> {
    public T Pop() {
        if (Count <= 0) {
            return default(T);
        }

        T ret = this[Count - 1];
        RemoveAt(Count - 1);

        return ret;
    }

    public T Pop(int index) {
        // Only an index at or past Count returns default; a negative index reaches the indexer and
        // throws.
        if (Count <= index) {
            return default(T);
        }

        T ret = this[index];
        RemoveAt(index);

        return ret;
    }

    public bool PopFirst(T item) {
        bool found = false;
        // Scans from the end and stops at the first match, so the last occurrence is removed; a
        // null element reached before it throws.
        for (int i = Count - 1; i >= 0 && !found; --i) {
            if (this[i].Equals(item)) {
                RemoveAt(i);
                found = true;
            }
        }

        return found;
    }

    public void Push(T element) {
        this.Add(element);
    }

    public T Peek() {
        if (Count <= 0) {
            return default(T);
        }

        return this[Count - 1];
    }

    public bool RemoveFromEnd(T item) {
        bool found = false;
        for (int i = Count - 1; i >= 0 && !found; --i) {
            if (this[i].Equals(item)) {
                RemoveAt(i);
                found = true;
            }
        }

        return found;
    }

    public bool Compare(T x, T y) {
        return EqualityComparer<T>.Default.Equals(x, y);
    }
}
