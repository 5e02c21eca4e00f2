/*
 * Turret AI that keeps its current target while that target is valid and within attack range.
 * Otherwise it takes the nearest valid enemy among the objects that
 * ObjectsInRadiusManager.objects_in_radius_with_higher_hp returns within range.
 */
using UnityEngine;

public class AnnihilatorAI : TurretAI
{
	public AnnihilatorAI(ObjectBase obj) : base(obj)
	{
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			this.current_target = null;
			return;
		}
		if (this.is_valid_target_for_attack(this._current_target))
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
		this._current_target = null;
		// The search starts at float.MaxValue so that the first valid candidate always wins. If no
		// enemy qualifies, _current_target stays null.
		float num = 3.40282347E+38f;
		this.update_masks();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_with_higher_hp(this._object.object_transform.position, this._object.attributes.range.value, this._enemy_layer_mask))
		{
			if (this.is_valid_target_for_attack(current) && current != this._object)
			{
				float num2 = ObjectBase.sqr_distance_to_target(this._object.object_transform.position, current);
				if (num2 < num)
				{
					this._current_target = current;
					num = num2;
				}
			}
		}
	}
}
