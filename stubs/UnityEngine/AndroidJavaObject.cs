// Stand-in for UnityEngine.AndroidJavaObject: static calls go to the C# stand-in registered for the Java class name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Unlike Unity's AndroidJavaObject, which has a public constructor taking Java constructor
    /// arguments, Call, Get, Set and Dispose, this one only forwards CallStatic to a registered C#
    /// type.
    /// </summary>
    public class AndroidJavaObject {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();
        readonly string className;
        readonly Type standIn;

        public static void Register(string javaClassName, Type standIn) { lock (classes) classes[javaClassName] = standIn; }

        protected AndroidJavaObject(string className) {
            this.className = className;
            lock (classes)
                if (!classes.TryGetValue(className, out standIn)) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        // The plug-ins' way back (UnityPlayer.UnitySendMessage), from any thread: delivered at the next frame.
        public static void UnitySendMessage(string objectName, string method, string text) {
            Engine.Post(() => {
                GameObject go = GameObject.Find(objectName);
                if (go) Engine.SendMessageToObject(go, method, text);
                else Debug.LogWarning("UnitySendMessage: object " + objectName + " not found");
            });
        }

        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
            object r = Invoke(methodName, args);
            return r is ReturnType t ? t : r == null ? default : (ReturnType)Convert.ChangeType(r, typeof(ReturnType), CultureInfo.InvariantCulture);
        }

        object Invoke(string name, object[] args) {
            args = args ?? new object[] { null };
            // The method is picked by name and argument count alone, taking the first match; Unity
            // resolves a Java method from the argument types' JNI signature.
            MethodInfo m = standIn.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: no static method " + name + " taking " + args.Length + " arguments in " + className);
            object[] a = m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try {
                return m.Invoke(null, a);
            } catch (TargetInvocationException e) {
                throw new AndroidJavaException(e.InnerException.GetType().Name + ": " + e.InnerException.Message, e.InnerException);
            }
        }
    }
}
