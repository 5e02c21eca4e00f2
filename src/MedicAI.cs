/*
 * Unit AI that treats injured objects as targets. Validity requires a living, visible object other
 * than itself whose hitpoints are below its maximum, and it does not check the player. The unit
 * keeps its current patient while the patient is within agr_radius or was forced, moving into
 * range or stopping to act through the inherited attack path. Otherwise it asks
 * Config.object_manager.get_target_for_medic for a patient and walks there if that patient is out
 * of range.
 */
using UnityEngine;

public class MedicAI : UnitAI
{
	public MedicAI(ObjectBase obj) : base(obj)
	{
	}

	protected override void tick()
	{
		// Between AI updates, a stationary unit that is not bashed returns to its primary target
		// whenever that target is in range.
		if (!this._object.is_moving && !this._object.is_bashed && this.is_valid_target_for_attack(this.primary_target))
		{
			float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.primary_target);
			if (num <= this._object.attributes.range.sqrValue)
			{
				this.current_target = this.primary_target;
			}
		}
		base.tick();
	}

	public override void update_ai()
	{
		if (this.is_valid_target_for_attack(this.current_target))
		{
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
		else
		{
			// An invalid patient, such as one now at full health, is cleared before a new one is
			// requested.
			this.current_target = null;
		}
		float num2 = 3.40282347E+38f;
		this.current_target = Config.object_manager.get_target_for_medic(this._object);
		if (this.current_target)
		{
			num2 = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
		}
		// If there is no patient, num2 stays at float.MaxValue, so _can_attack is false and no
		// go_to is issued.
		this._can_attack = (num2 <= this._object.attributes.range.sqrValue);
		if (!this._can_attack && this.current_target)
		{
			(this._object as UnitBase).go_to(this.current_target, false);
		}
	}

	/// <summary>
	/// This unit does not alert allies when it is hit.
	/// </summary>
	public override void on_attacked(float damage, ObjectBase attacker)
	{
	}

	protected override bool is_valid_target_for_attack(ObjectBase target)
	{
		return target != null && !target.is_dead && !target.is_invisible && target != this._object && this.is_ally_need_heal(target);
	}

	private bool is_ally_need_heal(ObjectBase target)
	{
		// A patient at full health fails this check, which makes the next update look for another
		// patient.
		return target.attributes.hitpoints < target.attributes.max_hitpoints.value;
	}
}
