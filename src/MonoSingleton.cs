using UnityEngine;

/// <summary>
/// Lazily created singleton living on a hidden object named "." plus the type name.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {
    // the stored instance static object variable
    private static T instance;

    // if true, it means the application is closing and in this case the Instance property should return null
    private static bool applicationIsQuitting = false;

    // the instance static object property
    public static T Instance {
        get {
            // Once any instance is destroyed, Instance returns null instead of recreating an
            // object during shutdown.
            if (!instance && !applicationIsQuitting) {
                Create();
            }

            return instance;
        }
    }

    public static bool HasInstance() {
        return instance;
    }

    public static void Create() {
        if (instance) {
            return;
        }

        // Reuses a scene object with the expected name before creating a new one.
        ConnectInstanceIfExists();

        if (instance) {
            return;
        }

        GameObject singletonObject = new GameObject(GetObjectName());
        instance = singletonObject.AddComponent<T>();
        instance.Init();
        // DontSave keeps the created object out of saved scenes.
        singletonObject.hideFlags = HideFlags.DontSave;
    }

    public static void ConnectInstanceIfExists() {
        // Matches by object name only; a found object without a T component leaves instance null.
        GameObject existingSingleton = GameObject.Find(GetObjectName());
        if (existingSingleton) {
            instance = existingSingleton.GetComponent<T>();
        }
    }

    /// <summary>
    /// Acts on the shared instance, not necessarily this component.
    /// </summary>
    public void SetParent(Transform parent) {
        if (instance) {
            instance.transform.parent = parent;
        }
    }

    protected virtual void Init() {}

    private static string GetName() {
        return typeof(T).Name; // GetType returns the type of the class of the variable we defined it to be, NOT its class!
    }

    private static string GetObjectName() {
        return "." + GetName();
    }

    protected static string GetTag() {
        return string.Format("[{0}] ", GetName());
    }

    void OnDestroy() {
        OnDestroyInternal();
    }

    /// <summary>
    /// Any destroy, not only quitting, sets the flag and blocks later creation.
    /// </summary>
    protected virtual void OnDestroyInternal() {
        applicationIsQuitting = true;
    }
}
