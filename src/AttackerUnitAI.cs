/*
 * Unit AI that walks toward a prioritised target from Config.object_manager and switches to a
 * local free-fire mode when an ally calls for help. In normal mode the unit chases its target
 * until it is in range, then stops and attacks. Units with zero speed only take targets that are
 * already in range. Free fire fights the nearest non-building enemy within agr_radius and returns
 * to normal mode once no target is left. While enabled, the unit also listens for destroyed walls
 * and drops a wall target when a nearby wall falls.
 */
using UnityEngine;

public class AttackerUnitAI : UnitAI
{
	private bool _free_fire;

	public override bool enabled
	{
		get
		{
			return base.enabled;
		}
		set
		{
			// Subscribing and unsubscribing happen only when the value actually changes. AIBase's
			// constructor sets enabled to true through this override, so a new instance subscribes
			// while it is being built.
			if (base.enabled != value)
			{
				if (value)
				{
					GlobalEventManager.on_wall_destoyed += new OnWallDestory(this.on_wall_destoyed);
				}
				else
				{
					GlobalEventManager.on_wall_destoyed -= new OnWallDestory(this.on_wall_destoyed);
				}
				base.enabled = value;
			}
		}
	}

	public AttackerUnitAI(ObjectBase obj) : base(obj)
	{
		// Stays false until get_target_with_priority sets it through its out argument, and
		// call_help ignores allies until then.
		this._react_on_attacked = false;
		// The first periodic re-prioritisation waits at least one second after creation.
		this._update_target_timer = Time.time + 1f;
	}

	protected override void tick()
	{
		// Between AI updates, a stationary unit outside free fire returns to its primary target
		// whenever that target is in range.
		if (!this._free_fire && !this._object.is_moving && this.is_valid_target_for_attack(this.primary_target))
		{
			float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.primary_target);
			if (num <= this._object.attributes.range.sqrValue)
			{
				this.current_target = this.primary_target;
			}
		}
		base.tick();
	}

	protected virtual void on_wall_destoyed(ObjectBase wall)
	{
		if (!wall)
		{
			return;
		}
		float sqrMagnitude = (wall.object_transform.position - this._object.object_transform.position).sqrMagnitude;
		// Squared distance is compared with 2 × agr_radius², which means walls farther than about
		// 1.41 × agr_radius are ignored. For example, with an agr_radius of 10, a wall more than
		// about 14.1 units away has no effect.
		if (sqrMagnitude > this._object.attributes.agr_radius.sqrValue * 2f)
		{
			return;
		}
		// Clearing a wall target makes the next update_ai find no valid target, so it queries
		// get_target_with_priority again.
		if (this.current_target && this.current_target.is_wall)
		{
			this._force_target = false;
			this.current_target = null;
			this._can_attack = false;
		}
		if (this._free_fire)
		{
			this.update_free_fire();
		}
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			return;
		}
		// Free fire continues for as long as it yields a target. Once it finds none, the same
		// update falls through to normal prioritised targeting.
		if (this._free_fire)
		{
			this.update_free_fire();
			if (this.current_target != null)
			{
				return;
			}
			this._free_fire = false;
		}
		// A speed of zero or less sends the unit to the stationary routine.
		if (this._object.attributes.speed.value <= 0f)
		{
			this.update_cant_move();
			return;
		}
		if (!this.is_valid_target_for_attack(this.current_target))
		{
			this._can_attack = false;
			this._force_target = false;
			if (this._object.is_moving)
			{
				this._object.stop(true);
			}
			// This query passes float.MaxValue and false, whereas update_cant_move passes the
			// squared attack range and true.
			this.current_target = Config.object_manager.get_target_with_priority(this._object, out this._react_on_attacked, float.MaxValue, false);
			// The result is recorded as the primary target, which tick returns to when the unit
			// stands still within range.
			this.primary_target = this.current_target;
			if (this.current_target != null)
			{
				this._last_target_position = this.current_target.object_transform.position;
				float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
				if (num <= this._object.attributes.range.sqrValue)
				{
					this._can_attack = true;
				}
				else
				{
					(this._object as UnitBase).go_to(this.current_target, false);
				}
			}
		}
		else
		{
			// While the unit is still out of range, the target is re-queried at most once per
			// second. A different result replaces both the current and the primary target.
			if (!this._can_attack && this._update_target_timer <= Time.time)
			{
				ObjectBase target_with_priority = Config.object_manager.get_target_with_priority(this._object, out this._react_on_attacked, float.MaxValue, false);
				if (target_with_priority != null && target_with_priority != this.current_target && target_with_priority != this.primary_target)
				{
					this.current_target = target_with_priority;
					this.primary_target = this.current_target;
				}
				this._update_target_timer = Time.time + 1f;
			}
			float num2 = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
			if (num2 > this._object.attributes.range.sqrValue)
			{
				// go_to is issued again only when the target has moved since the last order, so a
				// path is not requested on every update.
				if (this._last_target_position != this.current_target.object_transform.position)
				{
					this._last_target_position = this.current_target.object_transform.position;
					(this._object as UnitBase).go_to(this.current_target, false);
				}
				this._can_attack = false;
			}
			else
			{
				if (this._object.is_moving)
				{
					this._object.stop(true);
				}
				this._can_attack = true;
			}
		}
	}

	private void update_cant_move()
	{
		// A stationary unit keeps its target for as long as the target is valid and attackable,
		// and only then searches within its attack range.
		if (!this.is_valid_target_for_attack(this.current_target) || !this._can_attack)
		{
			this._can_attack = false;
			this.current_target = Config.object_manager.get_target_with_priority(this._object, out this._react_on_attacked, this._object.attributes.range.sqrValue, true);
			this.primary_target = this.current_target;
			if (this.current_target != null)
			{
				this._can_attack = true;
			}
		}
	}

	private void update_free_fire()
	{
		if (this.is_valid_target_for_attack(this.current_target))
		{
			float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
			// The current target is kept while it is within agr_radius or was forced. Otherwise
			// the code falls through to a fresh nearest-enemy search.
			if (num <= this._object.attributes.agr_radius.sqrValue || this._force_target)
			{
				if (num > this._object.attributes.range.sqrValue)
				{
					if (this._last_target_position != this.current_target.object_transform.position)
					{
						this._last_target_position = this.current_target.object_transform.position;
						(this._object as UnitBase).go_to(this.current_target, false);
					}
					this._can_attack = false;
				}
				else
				{
					if (this._object.is_moving)
					{
						this._object.stop(true);
					}
					this._can_attack = true;
				}
				return;
			}
		}
		float num2 = 3.40282347E+38f;
		this.current_target = null;
		this.update_masks();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.object_transform.position, this._object.attributes.agr_radius.value, this._enemy_layer_mask))
		{
			// Buildings are skipped in free fire.
			if (this.is_valid_target_for_attack(current) && !current.is_building && current != this._object)
			{
				float sqrMagnitude = (current.object_transform.position - this._object.object_transform.position).sqrMagnitude;
				if (sqrMagnitude < num2)
				{
					num2 = sqrMagnitude;
					this.current_target = current;
				}
			}
		}
		// If no enemy was found, num2 stays at float.MaxValue and _can_attack becomes false.
		this._can_attack = (num2 <= this._object.attributes.range.sqrValue);
		if (!this._can_attack && this.current_target)
		{
			(this._object as UnitBase).go_to(this.current_target, false);
		}
	}

	/// <summary>
	/// Empty on purpose in effect: unlike UnitAI, this unit does not alert allies when it is hit.
	/// </summary>
	public override void on_attacked(float damage, ObjectBase attacker)
	{
	}

	public override void call_help(ObjectBase attacker)
	{
		// Free fire is entered only once, and only when _react_on_attacked is set. Clearing
		// current_target first makes update_free_fire run a fresh search.
		if (!this._free_fire && this._react_on_attacked)
		{
			this._can_attack = false;
			this._free_fire = true;
			this.current_target = null;
			this.update_free_fire();
		}
	}
}
