/*
 * A headquarters that replaces the base 1.2x shadow with a footprint-sized one, offset by 0.7 of
 * the width and -4.
 */
using UnityEngine;

public class GallarHqControlerBase : HeadquarterBase
{
    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3((float)(width * Config.CELL_SIZE), 0f, height * Config.CELL_SIZE);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2((float)(width) * 0.7f, -4f);
        }
    }
}
