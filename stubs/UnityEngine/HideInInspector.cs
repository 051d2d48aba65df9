// Stand-in for UnityEngine.HideInInspector: an editor hint, kept for the attribute's presence.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute {}
}
