/*
 * AI for mobile units. update_ai keeps a target while it is valid and within agr_radius (or
 * forced), chasing it until it is in attack range and stopping once it is. Otherwise it picks the
 * nearest valid enemy within agr_radius, or walks back to its start position if none is found. On
 * every physics tick, tick attacks while _can_attack holds and otherwise re-checks the range. When
 * the unit is hit, on_attacked alerts nearby friendly units at most once per
 * Config.AI_HELP_INTERVAL, and each of them may take the attacker as a forced target through
 * call_help.
 */
using UnityEngine;

public class UnitAI : AIBase
{
	private ObjectBase _current_target;

	private ObjectBase _primary_target;

	/// <summary>
	/// Means the target is within attack range. tick reads it to decide whether to attack, and the
	/// current_target setter and update_ai recompute it.
	/// </summary>
	protected bool _can_attack;

	/// <summary>
	/// Records that an attack order was issued, so stop_attack is called only once after it ends.
	/// </summary>
	protected bool _attaking;

	/// <summary>
	/// A forced target is followed beyond agr_radius. tick clears the flag once the target becomes
	/// invalid.
	/// </summary>
	protected bool _force_target;

	/// <summary>
	/// Prevents go_to toward the start position from being issued again on every update while the
	/// unit walks back.
	/// </summary>
	protected bool _going_to_start;

	protected bool _react_on_attacked;

	protected float _update_target_timer;

	protected float _next_call_help_timer;

	/// <summary>
	/// The target's position at the last go_to order. It is compared with the current position so
	/// the unit re-paths only when the target has moved.
	/// </summary>
	protected Vector3 _last_target_position;

	protected Vector3 _start_position;

	public override bool can_attack
	{
		get
		{
			return this._can_attack;
		}
	}

	public override ObjectBase primary_target
	{
		get
		{
			return this._primary_target;
		}
		set
		{
			this._primary_target = value;
		}
	}

	public override ObjectBase current_target
	{
		get
		{
			return this._current_target;
		}
		set
		{
			this._current_target = value;
			if (this._current_target)
			{
				// Assigning a target immediately decides whether it can be attacked from the
				// current position, and a null target is never attackable.
				this._can_attack = (ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this._current_target) <= this._object.attributes.range.sqrValue);
			}
			else
			{
				this._can_attack = false;
			}
		}
	}

	public UnitAI(ObjectBase obj) : base(obj)
	{
		this._react_on_attacked = obj.base_class.get_param<bool>("_ai_attack_reaction");
		this._start_position = obj.object_transform.position;
	}

	protected override void tick()
	{
		base.tick();
		if (this.is_valid_target_for_attack(this.current_target))
		{
			if (this._can_attack)
			{
				this._object.attack(this.current_target);
				this._attaking = true;
			}
			else
			{
				if (this._attaking)
				{
					this._object.stop_attack();
					this._attaking = false;
				}
				// If the target comes into range between AI updates, the unit stops, and the next
				// tick attacks.
				float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
				if (num <= this._object.attributes.range.sqrValue)
				{
					if (this._object.is_moving)
					{
						this._object.stop(true);
					}
					this._can_attack = true;
				}
			}
		}
		else
		{
			this._force_target = false;
			if (this._attaking)
			{
				this._object.stop_attack();
				this._attaking = false;
			}
		}
	}

	public override void set_force_target(ObjectBase new_target, bool set_pos = false)
	{
		if (this.is_valid_target_for_attack(new_target))
		{
			this.current_target = new_target;
			if (set_pos)
			{
				this._last_target_position = new_target.object_transform.position;
			}
			this._force_target = true;
			// Recomputed after the setter, using the same range test.
			this._can_attack = (ObjectBase.sqr_distance_to_target(this._object.object_transform.position, new_target) <= this._object.attributes.range.sqrValue);
		}
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			this.current_target = null;
			return;
		}
		if (this.is_valid_target_for_attack(this.current_target))
		{
			this._going_to_start = false;
			float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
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
		// Resetting this ensures that chasing a new target always issues go_to, even if that
		// target stands at the old position.
		this._last_target_position = Vector3.zero;
		this.update_masks();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.object_transform.position, this._object.attributes.agr_radius.value, this._enemy_layer_mask))
		{
			if (this.is_valid_target_for_attack(current) && current != this._object)
			{
				float sqrMagnitude = (current.object_transform.position - this._object.object_transform.position).sqrMagnitude;
				// Only enemies whose centre lies within agr_radius count, and among those the
				// nearest one is chosen.
				if (sqrMagnitude <= this._object.attributes.agr_radius.sqrValue && sqrMagnitude < num2)
				{
					num2 = sqrMagnitude;
					this.current_target = current;
				}
			}
		}
		// The unit returns to its start only when it is idle, is not already on its way, and is
		// more than 1 unit away (squared distance above 1).
		if (!this._going_to_start && this.current_target == null && (this._object.object_transform.position - this._start_position).sqrMagnitude > 1f)
		{
			(this._object as UnitBase).go_to(this._start_position, false);
			this._going_to_start = true;
		}
		// With no enemy found, num2 is still float.MaxValue, so this sets _can_attack to false.
		this._can_attack = (num2 <= this._object.attributes.range.sqrValue);
	}

	public override void on_attacked(float damage, ObjectBase attacker)
	{
		// The cooldown is set before the null check, so a missing object still uses up the
		// interval.
		if (Time.time < this._next_call_help_timer || !attacker)
		{
			return;
		}
		this._next_call_help_timer = Time.time + Config.AI_HELP_INTERVAL;
		if (this._object == null)
		{
			return;
		}
		// Only the base version runs here, which refreshes the friendly layer mask used by the
		// query below.
		base.update_ai();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.transform.position, this._object.attributes.agr_radius.value, this._friendly_layer_mask))
		{
			if (!current.is_building)
			{
				// Buildings are skipped, and so are objects whose AI is not a UnitAI.
				UnitAI unit_ai = current.ai as UnitAI;
				if (unit_ai != null)
				{
					unit_ai.call_help(attacker);
				}
			}
		}
	}

	public override void call_help(ObjectBase attacker)
	{
		// Only units that react to attacks, are not already forced and have no current target take
		// the attacker.
		if (this._react_on_attacked && !this._force_target && !this.current_target)
		{
			this.set_force_target(attacker, false);
		}
	}
}
