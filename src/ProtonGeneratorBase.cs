/*
 * A turret that fires one projectile per spread-out target. attack stores the target list, and
 * spawn_bullet walks it, skipping any target close to one already shot and firing through the base
 * turret. Each shot's position is recorded as a replay event, and playback respawns bullets at
 * those positions rather than at live targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtonGeneratorBase : TurretBase {

	private List<ObjectBase> _targets = new List<ObjectBase>();

	protected override void init_ai()
	{
		this._ai = new ProtonGeneratorAI(this);
	}

	public virtual void attack(List<ObjectBase> targets)
	{
		// Kept for the next spawn_bullet call, which reads this list rather than its target
		// argument.
		this._targets = targets;
		base.attack(this);
	}

	protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target,
		ObjectBase.DamageType dt = ObjectBase.DamageType.NORMAL)
	{
		// Targets closer than 12 units to one already fired at are skipped; for example, targets
		// at x 0, 5 and 20 get shots at 0 and 20 only.
		var RADIUS_SQ = 12f*12f;
		var target_positions = new List<Vector3> ();

		for(var i = 0; i < _targets.Count; ++i)
		{
			if(_targets[i].object_transform == null)
				continue;
			var skip = false;
			for(var j = 0; j < target_positions.Count; ++j)
			{
				if((target_positions[j] - _targets[i].object_transform.position).sqrMagnitude < RADIUS_SQ )
				{
					skip = true;
					break;
				}
			}
			if(skip)
				continue;
			base.spawn_bullet(_targets[i], fake_target, dt);
			records_event(new ReplayEvent(ReplayManager.EV_SPAWN_BULLET, _targets[i].transform.position));
			target_positions.Add(_targets[i].object_transform.position);
		}

		return null;
	}

	public override string projectile_path{
		get{
			return "Prefubs/Projectiles/test_projectile";
		}
	}


	// playback

	public override void play_event(ReplayEvent ev)
	{
		switch(ev.type)
		{
		case 7:
			play_attack_sound();
			break;
		case ReplayManager.EV_SPAWN_BULLET:
			base.spawn_bullet(null, ev.value_v);
			break;
		default:
			base.play_event(ev);
			break;
		}
	}

	public override void play_attack_sound()
	{
		MonoSingleton<SoundManager>.Instance.play("proton", object_transform.position);
	}

	public override void on_prefab_loaded()
	{
		base.on_prefab_loaded();

		_gun = _prefab.Find("gun");
	}
}
