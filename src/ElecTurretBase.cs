/*
 * Runs an electric turret with its own AI, attack sound and a charge effect attached to the gun.
 * Each shot stretches a muzzle effect from the gun to the aim point and then fires through the
 * base as a raycast.
 */
using UnityEngine;

public class ElecTurretBase : GunTurretBase
{
	protected override void init_ai()
	{
		_ai = new ElecTurretAI(this);
	}

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_elec", object_transform.position);
    }

    protected override void start_attack_animation()
	{
		AutoDestroyEffect fx = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/SkotRecharge", 0.8f);
		fx.cachedTransform.parent = gun.transform;
		fx.cachedTransform.localPosition = Vector3.zero;
	}
	
	protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, ObjectBase.DamageType dt)
	{		
		// Aims at the target's model centre, or at the fake target when there is no target.
		Vector3 pos = target ? target.model_center : fake_target;
		// spawn muzzle fx
        AutoDestroyEffect muzzle = MonoSingleton<EffectsManager>.Instance.spawn_effect(muzzle_path, muzzle_destroy_time);
		float dist = Vector3.Distance(pos, gun.position);
		// Randomly mirrors the effect on its x axis.
		float op = Random.value < 0.5f ? -1 : 1;
		Vector3 scale = muzzle.cachedTransform.localScale;
		scale.x *= op;
		// Scales z to the gun-to-target distance so the effect spans the whole gap.
		scale.z = dist;
		muzzle.cachedTransform.localScale = scale;
		muzzle.cachedTransform.position = gun.position;
		muzzle.cachedTransform.LookAt(pos);
		
		// The base receives a zero fake target and always deals raycast damage, whatever type was
		// passed in.
		return base.spawn_bullet(target, Vector3.zero, ObjectBase.DamageType.raycast);
	}
}
