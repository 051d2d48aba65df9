using UnityEngine;

public class SmoothRandom
{
    private static FractalNoise s_Noise;

    /// <summary>
    /// Return a noise-based smoothly varying random Vector3 that varies between -1 and 1
    /// </summary>

    public static Vector3 GetVector3(float speed)
    {
        // Time is scaled by 0.01, and each axis uses a different offset so the three components
        // vary independently.
        float x = Time.time * 0.01f * speed;
        return new Vector3(
            Get().HybridMultifractal(x, 15.73f, 0f),
            Get().HybridMultifractal(x, 63.94f, 0f),
            Get().HybridMultifractal(x, 0.2f, 0f));
    }

    /// <summary>
    /// Return a noise-based smoothly varying random float that varies between -0.5 and 0.5
    /// </summary>

    public static float Get(float speed)
    {
        float x = Time.time * 0.01f * speed;
        // The input is scaled by 0.01 twice, so this moves a hundredth as fast as GetVector3 at
        // the same speed.
        return Get().HybridMultifractal(x * 0.01f, 15.7f, 0.65f);
    }

    /// <summary>
    /// Return a shared noise generator
    /// </summary>

    private static FractalNoise Get()
    {
        // Created once on first use and shared by every caller.
        if (s_Noise == null) s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        return s_Noise;
    }
}
