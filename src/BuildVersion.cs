/// <summary>
/// Keeps a version string trimmed of surrounding whitespace and returns it from ToString; a null
/// version throws in the constructor.
/// </summary>
public class BuildVersion
{
    private readonly string text;

    public BuildVersion(string version)
    {
        text = version.Trim();
    }

    public override string ToString()
    {
        return text;
    }
}
