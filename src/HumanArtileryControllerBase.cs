/*
 * A gun turret that uses the human artillery projectile prefab and the artillery attack sound, and
 * inherits tower aiming from GunTurretBase.
 */
using UnityEngine;

public class HumanArtileryControllerBase : GunTurretBase
{
    private GameObject circle;

    public override string projectile_path
    {
        get
        {
            return "Prefubs/Projectiles/human_artillery_projectile";
        }
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_artillery_turret", object_transform.position);
    }
}
