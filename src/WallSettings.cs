/*
 * Holds per-level wall meshes. Each getter returns the mesh for the given level, or the last mesh
 * when the level is past the end of its array.
 */
using UnityEngine;

public class WallSettings : MonoBehaviour
{
    public Mesh[] segment_levels;

    public Mesh[] center_levels;

    public Material shadow_atlas;

    public WallSettings()
    {
    }

    public Mesh get_level_segment_mesh(int level)
    {
        if (level >= this.segment_levels.Length)
        {
            return this.segment_levels[this.segment_levels.Length - 1];
        }
        return this.segment_levels[level];
    }

    public Mesh get_level_center_mesh(int level)
    {
        if (level >= this.center_levels.Length)
        {
            return this.center_levels[this.center_levels.Length - 1];
        }
        return this.center_levels[level];
    }
}
