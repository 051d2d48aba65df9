/// <summary>
/// Small array helpers. GetRandom returns default for an empty array, otherwise the element at an
/// index from Unity's integer Random.Range, which excludes Length. Contains and IndexOf both wrap
/// Array.IndexOf, which gives -1 when the item is absent.
/// </summary>
public static class ArrayExtensions
{
    public static T GetRandom<T>(this T[] array)
    {
        return array.Length == 0 ? default(T) : array[UnityEngine.Random.Range(0, array.Length)];
    }

    public static bool Contains<T>(this T[] array, T item)
    {
        return System.Array.IndexOf(array, item) >= 0;
    }

    public static int IndexOf<T>(this T[] array, T item)
    {
        return System.Array.IndexOf(array, item);
    }
}
