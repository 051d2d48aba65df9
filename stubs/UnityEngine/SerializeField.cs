// Stand-in for UnityEngine.SerializeField: marks a private field as serialized (JsonUtility and Instantiate copy it).
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {}
}
