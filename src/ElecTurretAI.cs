/*
 * Turret AI that reruns its search on every update and prefers armoured enemies. If it has no live
 * target, it takes the first valid enemy from objects_in_radius_with_higher_armor; otherwise it
 * switches only to an enemy whose armor is at least 10 higher. After the search, a target outside
 * range is dropped.
 */
using UnityEngine;

public class ElecTurretAI : TurretAI
{
	public ElecTurretAI(ObjectBase obj) : base(obj)
	{
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			this.current_target = null;
			return;
		}
		this.update_masks();
		this.search_target();
		// The loop body either returns or clears the target, after which the condition fails, so
		// the loop acts as a single check.
		while (this.is_valid_target_for_attack(this._current_target))
		{
			Vector3 vector = this._current_target.object_transform.position - this._object.object_transform.position;
			if (vector.sqrMagnitude > this._object.attributes.range.sqrValue)
			{
				this._current_target = null;
			}
			else
			{
				return;
			}
		}
	}

	protected override void search_target()
	{
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_with_higher_armor(this._object.object_transform.position, this._object.attributes.range.value, this._enemy_layer_mask))
		{
			if (this.is_valid_target_for_attack(current) && current != this._object)
			{
				if (this._current_target != null && !this._current_target.is_dead)
				{
					// For example, with a current armor of 20, a candidate with 30 replaces it (a
					// difference of 10), while a candidate with 29 does not.
					if (current.attributes.armor.value - this._current_target.attributes.armor.value >= 10f)
					{
						this._current_target = current;
					}
				}
				else
				{
					this._current_target = current;
					break;
				}
			}
		}
	}
}
