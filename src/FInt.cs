using System;
using System.Globalization;

// Fixed-point number: raw holds the value in thousandths, so results repeat exactly on every machine.
[Serializable]
public struct FInt
{
    public const long Scale = 1000;

    public long raw;

    public static explicit operator FInt(int value)
    {
        return new FInt { raw = value * Scale };
    }

    public static FInt operator /(FInt a, int b)
    {
        return new FInt { raw = a.raw / b };
    }

    public override string ToString()
    {
        return ((decimal)raw / Scale).ToString(CultureInfo.InvariantCulture);
    }
}
