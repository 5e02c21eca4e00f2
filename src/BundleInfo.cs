/// <summary>A downloadable asset bundle: its cache version and its size (for load progress).</summary>
public class BundleInfo
{
    public static readonly BundleInfo Empty = new BundleInfo(0, 0);

    public readonly int Version;
    public readonly uint Size;

    public BundleInfo(int version, int size)
    {
        Version = version;
        Size = (uint)size;
    }
}
