/*
 * A units factory whose shadow spans its full width and 60% of its depth, shifted by 0.7 of the
 * width and -4.
 */
using UnityEngine;

public class GallarBarrakControlerBase : UnitsFactoryBase
{
    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3(width * Config.CELL_SIZE, 0f, (float)height * Config.CELL_SIZE * 0.6f);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2((float)width * 0.7f, -4f);
        }
    }
}
