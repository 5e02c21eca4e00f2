/*
 * Trap that, when fired, deals the same damage value as anti-armor damage to every object the
 * radius query returns within its attack_aoe radius. Its effect plays a sound at the trap itself
 * and spawns a three-second implosion effect at the given position, which can differ from the
 * trap's own position.
 */
using UnityEngine;

public class HumanDistorsionTrapControllerBase : TrapControllerBase
{
	public override float attack_delay { get { return 0.5f; } }
	
	
	protected override void LookupTargetsAndFire(int mask)
	{
		var targets = ObjectsInRadiusManager.objects_in_radius_physics_mask(object_transform.position, attributes.attack_aoe.value, mask);
		
		foreach(var t in targets)
		{
			t.hit(attributes.damage.value, this, ObjectBase.DamageType.ANTI_ARMOR);
		}
	}
	
	protected override void PlaceEffectAt(Vector3 position)
	{
		MonoSingleton<SoundManager>.Instance.play("iskazhatel", object_transform.position);
			
		AutoDestroyEffect distortionImpulse = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/TrapAndTeleEffects/HumanTrapImplosion", 3.0f);
		distortionImpulse.cachedTransform.position = position;
	}
}
