// Stand-in for the Android-only helpers DisplayMetricsAndroid and AndroidRotationLockUtil: there is no Android device here.
/// <summary>Android display metrics; this machine has none, so the density is 0 (unknown) and the game falls back.</summary>
public static class DisplayMetricsAndroid
{
    public static float DensityDPI { get { return 0f; } }
}

/// <summary>The Android system rotation lock; with no such lock here, auto-rotation is allowed.</summary>
public static class AndroidRotationLockUtil
{
    public static bool AllowAutorotation() { return true; }
}
