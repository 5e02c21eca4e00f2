/*
 * A clan hall with a footprint-sized shadow offset by 0.7 of its width and -2, which plays its own
 * sound when selected.
 */
using UnityEngine;

public class HumanClanhallControllerBase : ClanHallBuildingBase
{
    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3(width * Config.CELL_SIZE, 0f, height * Config.CELL_SIZE);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2((float)width * 0.7f, -2f);
        }
    }

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("zal_klanov", object_transform.position);
    }
}
