/*
 * Plays this unit's death, attack and deploy sounds at its own position. Each sound has a fixed
 * name, and all other behavior comes from HumanShokerBase.
 */
using UnityEngine;

public class HumanShoker : HumanShokerBase {
    public override void play_death_sound() { SoundManager.Instance.play("shoker_death", object_transform.position); }
    public override void play_attack_sound() { SoundManager.Instance.play("shoker_attack", object_transform.position); }
    public override void play_deploy_sound() { SoundManager.Instance.play("deploy_human_shoker", object_transform.position); }
}
