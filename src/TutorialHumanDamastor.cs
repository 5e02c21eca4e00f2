/*
 * Overrides base hooks to find the gun and skill-anchor transforms in the prefab, name the effect
 * prefab paths, and play attack and death sounds at the unit's position.
 */
using UnityEngine;

public class TutorialHumanDamastor : TutorialHumanDamastorBase
{
    protected override void init_gun()
    {
        // Transform.Find follows this exact joint path, so renaming any joint in the rig makes it
        // return null.
        _gun = _prefab.Find("joint1/torso/joint13/joint14/joint15/joint23/gun");
    }

    protected override string muzzleflash_prefab
    {
        get { return "Prefubs/Misc/robot_muzzleflash"; }
    }

    protected override string projecctile_prefab
    {
        get { return "Prefubs/Projectiles/damastor_projectile"; }
    }

    protected override void init_skill_anchor()
    {
        // This uses a different branch of the rig from the gun, starting at joint24 under the
        // torso.
        _skill_anchor = _prefab.Find("joint1/torso/joint24/joint25/skill_anchor");
    }

    public override void play_attack_sound()
    {
        // The sound is played at the unit's world position at the moment of the call.
        MonoSingleton<SoundManager>.Instance.play("damastor_attack", object_transform.position);
    }

    public override void play_death_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("damastor_death", object_transform.position); 
    }
}
