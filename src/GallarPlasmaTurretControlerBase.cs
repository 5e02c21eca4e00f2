/*
 * A Gallar turret variant that swaps the beam prefab for a plasma bolt and uses a half-width
 * shadow offset by half the width and -1.75, with its own attack sound.
 */
using UnityEngine;

public class GallarPlasmaTurretControlerBase : GallarTurretBase
{
    /// <summary>
    /// GallarTurretBase.on_prefab_loaded calls this and parents the returned transform to the gun.
    /// </summary>
    public override Transform load_laser()
    {
        return ResourcesManager.GetInstatinatedPrefab("Prefubs/Projectiles/gallar_plasma_turret_bolt").transform;
    }

    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3((float)width * Config.CELL_SIZE * 0.5f, 0f, height * Config.CELL_SIZE);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2((float)width * 0.5f, -1.75f);
        }
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_gallar_plasma_turret", object_transform.position);
    }
}
