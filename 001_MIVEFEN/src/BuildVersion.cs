public class BuildVersion
{
    public int major;
    public int minor;
    public int patch;
    private readonly string text;

    // "major.minor.patch" also fills the numbers (missing parts are 0); the text is kept as given.
    public BuildVersion(string version)
    {
        text = (version ?? string.Empty).Trim();
        string[] parts = text.Split('.');
        int[] nums = new int[3];
        bool numeric = parts.Length <= 3;
        for (int i = 0; numeric && i < parts.Length; i++)
        {
            numeric = int.TryParse(parts[i], out nums[i]);
        }
        if (numeric)
        {
            major = nums[0];
            minor = nums[1];
            patch = nums[2];
        }
    }

    public override string ToString()
    {
        return text;
    }
}
