/*
 * Sets the hero's attack timing to 0.6 and 0.4, with fixed deploy and death sounds. Its attack
 * sound cycles through three variants by frame number.
 */
using UnityEngine;

public class HumanHero : HumanHeroBase {

    public override float attack_delay { get { return 0.6f; } }
    public override float attack_sound_delay { get { return 0.4f; } }

    public override void play_attack_sound() {
        // The value is always 1, 2 or 3; for example, frame 301 gives 301 % 3 + 1 = 2.
        var ind = Time.frameCount % 3 + 1;
        SoundManager.Instance.play("attack_human_hero_" + ind, object_transform.position);
    }

    public override void play_deploy_sound() { SoundManager.Instance.play("deploy_human_hero", object_transform.position); }
    public override void play_death_sound() { SoundManager.Instance.play("death_human_hero", object_transform.position); }
}
