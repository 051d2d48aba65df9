/*
 * The constructor computes one weight per octave once, then HybridMultifractal sums noise octaves
 * at rising frequency. Each octave is scaled by a running weight, so detail builds up where
 * earlier octaves were high. A shared permutation table made from a fixed seed makes every
 * instance return the same noise for the same inputs.
 */
using System;

/// <summary>
/// Musgrave's hybrid multifractal over classic 2D Perlin gradient noise.
/// </summary>
public class FractalNoise
{
    private static readonly int[] perm = BuildPermutation();

    /// <summary>
    /// Index i holds lacunarity^(i*-H); for example, H = 1 and lacunarity 2 give 1, 0.5, 0.25. The
    /// array has one extra slot for the fractional octave.
    /// </summary>
    private readonly float[] exponents;
    private readonly float lacunarity;
    private readonly float octaves;

    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        lacunarity = inLacunarity;
        octaves = inOctaves;
        // Spectral weight of each octave: frequency^-H.
        exponents = new float[(int)inOctaves + 1];
        float frequency = 1f;
        for (int i = 0; i < exponents.Length; i++)
        {
            exponents[i] = (float)Math.Pow(frequency, -inH);
            frequency *= inLacunarity;
        }
    }

    public float HybridMultifractal(float x, float y, float offset)
    {
        // The first octave sets both the running sum and the starting weight.
        float result = (Noise(x, y) + offset) * exponents[0];
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;

        int i = 1;
        // The loop ends early once the weight drops to 0.001 or below, because later octaves would
        // add almost nothing. Either way, i is left pointing at the next octave.
        for (; weight > 0.001f && i < (int)octaves; i++)
        {
            // Capping the weight at 1 stops a strong octave from amplifying the next one.
            if (weight > 1f)
                weight = 1f;
            float signal = (Noise(x, y) + offset) * exponents[i];
            result += weight * signal;
            weight *= signal;
            x *= lacunarity;
            y *= lacunarity;
        }

        // A fractional octave count adds that fraction of one more octave.
        float remainder = octaves - (int)octaves;
        if (remainder > 0f)
            result += remainder * Noise(x, y) * exponents[i];
        return result;
    }

    private static int[] BuildPermutation()
    {
        // A fixed shuffle of 0..255, repeated twice so lookups need no wrapping.
        int[] p = new int[512];
        for (int i = 0; i < 256; i++)
            p[i] = i;
        // The shuffle swaps each slot with a random earlier-or-same slot, and the fixed seed makes
        // the table the same on every run.
        Random random = new Random(1985);
        for (int i = 255; i > 0; i--)
        {
            int j = random.Next(i + 1);
            int t = p[i];
            p[i] = p[j];
            p[j] = t;
        }
        // With the copy, perm[xi + 1] and perm[a + 1] stay in range: a is at most 255 + 255 = 510,
        // so a + 1 is at most 511.
        Array.Copy(p, 0, p, 256, 256);
        return p;
    }

    private static float Noise(float x, float y)
    {
        float fx = (float)Math.Floor(x);
        float fy = (float)Math.Floor(y);
        // Masking with 255 makes the lattice repeat every 256 units along each axis.
        int xi = (int)fx & 255;
        int yi = (int)fy & 255;
        x -= fx;
        y -= fy;
        // The fade curve 6t^5 - 15t^4 + 10t^3 has zero slope at 0 and 1, which hides the cell
        // edges.
        float u = Fade(x);
        float v = Fade(y);

        int a = perm[xi] + yi;
        int b = perm[xi + 1] + yi;
        // Blends the gradients at the four cell corners, first along x and then along y.
        float bottom = Helper.ULerp(Grad(perm[a], x, y), Grad(perm[b], x - 1f, y), u);
        float top = Helper.ULerp(Grad(perm[a + 1], x, y - 1f), Grad(perm[b + 1], x - 1f, y - 1f), u);
        return Helper.ULerp(bottom, top, v);
    }

    private static float Fade(float t)
    {
        return t * t * t * (t * (t * 6f - 15f) + 10f);
    }

    // Dot product with one of eight gradients (four axes, four diagonals).
    private static float Grad(int hash, float x, float y)
    {
        switch (hash & 7)
        {
            case 0: return x + y;
            case 1: return -x + y;
            case 2: return x - y;
            case 3: return -x - y;
            case 4: return x;
            case 5: return -x;
            case 6: return y;
            default: return -y;
        }
    }
}
