/*
 * Trap that removes units from the field. It picks units in its area whose size fits a size cap,
 * largest first, and records each removal for replay. In replay it redraws only the effect at the
 * recorded position.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HumanTeleTrapControllerBase : TrapControllerBase
{	
	const sbyte TELEPORT_EVENT = 10;
	
	public override float attack_delay { get { return 0.2f; } }

	protected	override	void	LookupTargetsAndFire ( int mask )
	{
		// The cap serves both as the largest single size admitted and as the total size budget for
		// all removed units.
		int limit = base_class.get_param<int>("_units_affected_sum_cap");
		List<ObjectBase> targets = new List<ObjectBase>();
		
		foreach(ObjectBase obj in ObjectsInRadiusManager.objects_in_radius_physics_mask(object_transform.position, attributes.attack_aoe.value, mask))
		{
			if(obj.base_class.size <= limit)
			{
				targets.Add(obj);	
			}
		}
		
		targets.Sort(delegate(ObjectBase obj1, ObjectBase obj2) 
		{
	        return obj2.base_class.size - obj1.base_class.size;
	    });
		
		for(int i=0;i<targets.Count;i++)
		{
			// Greedy example: with cap 5 and sizes 3, 2, 2, it removes 3 and 2, and then 0 - 2 < 0
			// stops the loop; after the first overflow, no later unit is tried.
			limit = limit - targets[i].base_class.size;
			if(limit >= 0)
			{	
				AutoDestroyEffect effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/undeploy_effect", 2f);
				effect.cachedTransform.position = targets[i].object_transform.position;
				
				records_event(new ReplayEvent(TELEPORT_EVENT, targets[i].object_transform.position));
				(targets[i] as UnitBase).RemoveFromField();	
			}
			else
			{
				break;	
			}
		}
	}
	
	protected override void PlaceEffectAt(Vector3 position)
	{
		AutoDestroyEffect teleImplosion = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/TrapAndTeleEffects/lavushkaImplosion", 3.0f);
		teleImplosion.cachedTransform.position = position;
		
		MonoSingleton<SoundManager>.Instance.play("antigravi");
	}
	
	public	override void play_event(ReplayEvent ev)
	{
		switch (ev.type) {
		case TELEPORT_EVENT:
			
				AutoDestroyEffect teleImplosion = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/undeploy_effect", 2f);
				teleImplosion.cachedTransform.position = ev.value_v;
			
			break;
		default:
				base.play_event(ev);
			break;
		}
	}
}
