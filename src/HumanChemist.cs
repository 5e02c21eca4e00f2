/*
 * Keeps a fire particle system in step with the unit's animations. init_gun finds the emitter at a
 * fixed path in the rig. Starting an attack plays it and stop_attack stops it. During replay, an
 * animation event of type 2 plays it and any other type stops it.
 */
using UnityEngine;

public class HumanChemist : HumanChemistBase {
    ParticleSystem _fire;

    protected override void init_gun() {
        // The whole rig path has to match the prefab's hierarchy, because init_gun has to find the
        // emitter before any attack or replay method uses _fire.
        _fire = _prefab.Find("sprayer_Rig_Root/Spray_Spine2/Spray_Spine3/Spray_R_Arm1/Spray_R_Arm2/Spray_R_Arm3/Spray_R_Arm4/Spray_R_Arm5/fire").particleSystem;
    }

    protected override void start_attack_animation() {
        _animation_controler.play_attack(0.25f);
        if (!_fire.isPlaying) _fire.Play();
    }

    public override void stop_attack() {
        _animation_controler.play_idle();
        _fire.Stop();
    }

    public override void play_death_sound() { SoundManager.Instance.play("himik_death", object_transform.position); }
    public override void play_attack_sound() { SoundManager.Instance.play("himik_attack", object_transform.position); }

    protected override void play_replay_animation(ReplayEvent ev) {
        base.play_replay_animation(ev);

        // The base replay animation runs first, and then the fire state is set from the same event
        // type.
        switch (ev.value_anim.type) {
            case 2: _fire.Play(); break;
            default: _fire.Stop(); break;
        }
    }
}
