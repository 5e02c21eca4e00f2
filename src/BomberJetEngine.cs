/*
 * Adds visuals to a skill: init places a glow at the caster, raised to height 1, and plays the
 * cast animation; each custom effect replays the animation and adds a trail.
 */
using UnityEngine;

public class BomberJetEngine : BomberJetEngineBase
{
	public override void init()
	{
		base.init();
		AutoDestroyEffect obj = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/bomber_glow_effect", 2.5f);
		Vector3 position = caster_object.object_transform.position;
		position.y = 1f;
		obj.cachedTransform.position = position;
		caster_object.play_cast_animation();
	}

	protected override void play_custom_effect()
	{
		base.play_custom_effect();
		caster_object.play_cast_animation();
		AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/bomber_trail", 10f);
		// Parenting to the caster's transform makes the trail follow it while it moves.
		autoDestroyEffect.cachedTransform.parent = caster_object.object_transform;
		autoDestroyEffect.cachedTransform.position = caster_object.object_transform.position;
	}
}
