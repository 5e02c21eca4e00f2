/*
 * A building whose shadow covers its full width and 80% of its depth, offset by 1.5 times the
 * width and -2.
 */
using UnityEngine;

public class GallarCampControlerBase : BuildingBase
{
    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3(width * Config.CELL_SIZE, 0f, height * Config.CELL_SIZE * 0.8f);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2(width * 1.5f, -2f);
        }
    }
}
