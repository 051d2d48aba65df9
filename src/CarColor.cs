/*
 * Hands out car materials by name from a singleton that survives scene loads; reading Instance
 * with none alive instantiates the CarColor resource prefab, whose Awake sets _instance.
 */
using System.Linq;
using MIVEFEN.Ads.Internal;
using UnityEngine;

public class CarColor : MonoBehaviour
{
    public Material[] material;
    private static CarColor _instance;

    // Property
    public static CarColor Instance
    {
        get
        {
            if (_instance == null)
                Create();
            return _instance;
        }
    }

    public Material GetColor(string name)
    {
        // Null when no material has this name; throws if several share it.
        return material.Where(s => s.name == name).SingleOrDefault();
    }

    private void Awake()
    {
        // Keep between scene
        _instance = this;
        DontDestroyOnLoad(this);
    }

    private static void Create()
    {
        Instantiate(Resources.Load("CarColor", typeof(GameObject)));
    }
}
