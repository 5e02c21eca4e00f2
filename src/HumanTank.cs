/*
 * Adds a hit effect to every shot: once the base has spawned the projectile, an effect is placed
 * at the target or at the fake aim point. The gun is found under the tower bone only when a tower
 * exists. Skill 2 and replay events of type 6 play the deploy animation, and the attack delay is
 * zero.
 */
using UnityEngine;

public class HumanTank : HumanTankBase {

    protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, DamageType dt) {
        ProjectileBase bullet = base.spawn_bullet(target, fake_target, dt);
        AutoDestroyEffect ef = EffectsManager.Instance.spawn_effect("Prefubs/Misc/tank_target_hit_v2", 0.75f);
		// When the target exists, the effect sits at its model center; when there is no target, it
		// sits at fake_target.
		ef.cachedTransform.position = target ? target.model_center : fake_target;
        return bullet;
    }

    protected override void init_gun() {
        _tower = _prefab.Find("tower");
        // Without a tower transform, _gun is left unassigned.
        if (_tower) {
            _gun = _tower.Find("tank_human_barrels_001/gun");
        }
    }

    public override void play_cast_animation() {
        // Only skill index 2 plays the deploy animation, and any other skill plays no cast
        // animation here.
        if (selected_skill_index == 2) {
            (_animation_controler as TankAnimation).play_deploy(1f);
        }
    }

    protected override string muzzleflash_prefab {
        get { return "Prefubs/Misc/tank_muzzleflash"; }
    }

    public override float attack_delay { get{ return 0.0f; } }

    public override void play_attack_sound() { SoundManager.Instance.play("attack_tank", object_transform.position); }
    public override void play_death_sound() { SoundManager.Instance.play("death_tank", object_transform.position); }

    protected override void play_replay_animation(ReplayEvent ev) {
        // The current cast is stopped first. A type 6 event then plays deploy, and every other
        // type goes to the base replay handler.
        _animation_controler.stop_cast();
        if (ev.value_anim.type == 6)
            (_animation_controler as TankAnimation).play_deploy(1f);
        else base.play_replay_animation(ev);
    }
}
