/*
 * Unit AI that never searches for targets. It only chases a target set from elsewhere, such as
 * through set_force_target, re-pathing whenever that target moves while out of range. Once the
 * target is in range, this code leaves the state alone, and UnitAI.tick stops the unit and enables
 * the attack.
 */
using UnityEngine;

public class WorkerAI : UnitAI
{
	public WorkerAI(ObjectBase obj) : base(obj)
	{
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
			float num = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, this.current_target);
			if (num > this._object.attributes.range.sqrValue)
			{
				if (this._last_target_position != this.current_target.object_transform.position)
				{
					this._last_target_position = this.current_target.object_transform.position;
					(this._object as UnitBase).go_to(this.current_target, false);
				}
				this._can_attack = false;
				return;
			}
		}
	}
}
