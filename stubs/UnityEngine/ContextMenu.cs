// Stand-in for UnityEngine.ContextMenu: names an editor menu command on a method.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute {
        public ContextMenu(string itemName) {}
    }
}
