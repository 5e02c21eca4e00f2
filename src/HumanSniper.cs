/*
 * Sets up the unit's gun from a fixed rig path and picks its projectile resource. The projectile
 * length is 10, and fixed attack and death sounds play at the unit's position.
 */
using UnityEngine;

public class HumanSniper : HumanSniperBase {

    GameObject _laser_muzzle;

    protected override void init_gun() {
        // Transform.Find returns null if any joint on this path is missing, which leaves _gun
        // unset.
        _gun = _prefab.Find("spine/torso/rShoulder/rArm/rHand 1/gun/joint21/gun");
    }

    public override void play_death_sound() { SoundManager.Instance.play("sniper_death", object_transform.position);
    }

    protected override string projecctile_prefab {
        get { return "Prefubs/Projectiles/sniper_projectile"; }
    }

    protected override float projectile_length {
        get { return 10; }
    }

    public override void play_attack_sound() {
        SoundManager.Instance.play("sniper_attack", object_transform.position); 
    }
}
