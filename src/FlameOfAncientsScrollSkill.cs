/*
 * Shows a flame effect at the caster's position as its custom effect, and calls the base use_skill
 * with force set to true, whatever the caller passed.
 */
using UnityEngine;

public class FlameOfAncientsScrollSkill : FlameOfAncientsScrollSkillBase
{
	protected override void play_custom_effect()
	{
		AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/flame_of_ancients_effect", 2f);
		autoDestroyEffect.cachedTransform.position = ((Component)caster_object).transform.position;
	}

	public override bool use_skill(bool force = false)
	{
		return base.use_skill(force: true);
	}
}
