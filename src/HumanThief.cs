/*
 * Plays the unit's death and attack sounds at its own position, each from a fixed sound name.
 */
using UnityEngine;

public class HumanThief : HumanThiefBase {
    public override void play_death_sound() { SoundManager.Instance.play("vor_death", object_transform.position); }
    public override void play_attack_sound() { SoundManager.Instance.play("vor_attack", object_transform.position); }
}
