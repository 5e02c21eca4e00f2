/*
 * Gives the healer fixed death and action sounds and uses the CATRigLArmIKTarget transform as its
 * gun.
 */
using UnityEngine;

public class HumanHealer : HumanHealerBase {

    public override void play_death_sound() { SoundManager.Instance.play("medic_death", object_transform.position); }
    public override void play_attack_sound() { SoundManager.Instance.play("medic_action", object_transform.position); }

    protected override void init_gun() {
        _gun = _prefab.Find("CATRigLArmIKTarget");
    }
}
