/*
 * A ranged unit whose "tower" child turns to aim and carries the gun. In replay mode, Update aims
 * the tower at the last recorded bullet position or recenters it.
 */
using UnityEngine;

public class TechRangeBase : RangeUnitBase {

	protected Transform _tower;

	protected override void init_gun()
	{
		_tower = _prefab.Find("tower");

		if(_tower != null)
			_gun = _tower.Find("gun");
	}

	protected override void center_tower()
	{
		look_at(this);
	}

	protected override void init_skill_anchor()
	{
		_skill_anchor = _gun;
	}

	public override Transform look_object
	{
		// Without a tower, the whole object turns.
		get{ return _tower != null ? _tower : object_transform; }
	}

	protected override Vector3 bullet_inital_position
	{
		get{ return _gun.position; }
	}

	Vector3 _replay_target;
	void Update()
	{
		if(_replay_mode)
		{
			if(_replay_target != Vector3.zero)
				look_at(_replay_target);
			else
				center_tower();
		}
	}

    protected override void process_dead()
    {
		// The explosion plays at the gun's position for 3 seconds, then the unit is destroyed.
		var dead_effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/explosion", 3f);
		dead_effect.cachedTransform.position = _gun.position;

        destroy();
    }


	// replay

	public override void play_event(ReplayEvent ev)
	{
		base.play_event(ev);

		switch(ev.type)
		{
		case ReplayManager.EV_SPAWN_BULLET:
			// Bullet events set the replay aim; event type 1 clears it so that Update recenters.
			_replay_target = ev.value_v;
			break;
		case 1:
			_replay_target = Vector3.zero;
			break;
		}
	}
}
