/*
 * Holds shader property names, two floats and a color set in the inspector, reachable through the
 * static instance assigned in Awake.
 */
using UnityEngine;

public class ShaderGlobalAttributes : MonoBehaviour
{
    public static ShaderGlobalAttributes instance;

    public string SceneMatteBrightness = "_SceneMatteBrightness";
    public string FakeAO = "_FakeAO";
    public string RimColor = "_RimColor";
    public float attribute1 = 1f;
    public float attribute2 = 1f;
    public Color color1 = Color.white;

    private void Awake()
    {
        instance = this;
    }
}
