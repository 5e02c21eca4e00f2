/*
 * An artillery turret whose shadow is 80% of its footprint width, offset by its width and -0.75,
 * and which plays the artillery attack sound at its position.
 */
using UnityEngine;

public class GallarArtilleryTurretControlerBase : TurretBase
{
    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3((float)width * Config.CELL_SIZE * 0.8f, 0f, height * Config.CELL_SIZE);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2(width, -0.75f);
        }
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_artillery_turret", object_transform.position);
    }
}
