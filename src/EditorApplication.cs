/// <summary>
/// A static holder for an isPlaying flag that starts as true.
/// </summary>
public static class EditorApplication
{
    public static bool isPlaying = true;
}
