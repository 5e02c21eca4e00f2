/*
 * Fills a wall preview's three mesh filters with the constructor's preview meshes for the wall's
 * level plus level_margin, using one mesh for both towers.
 */
using UnityEngine;

public class WallPreview : MonoBehaviour
{
    public MeshFilter center;

    public MeshFilter left_tower;

    public MeshFilter right_tower;

    public WallPreview()
    {
    }

    public void init_preview_mesh(BuildingBase wall, int level_margin)
    {
        Mesh[] array = Config.wall_manager.get_constructor_by_bc(wall.base_class).wall_preview(wall.base_class.level + level_margin);
        this.center.mesh = array[1];
        this.left_tower.mesh = array[0];
        this.right_tower.mesh = array[0];
        // The scale is multiplied, not set, so each call enlarges the preview by another 1.5.
        base.transform.localScale *= 1.5f;
    }
}
