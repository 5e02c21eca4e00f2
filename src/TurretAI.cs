/*
 * Base AI for stationary shooters. update_ai keeps the current target while it is valid and within
 * range; otherwise it refreshes the layer masks and picks the nearest valid enemy within range. On
 * every physics tick, not only at the AI interval, the turret then attacks or stops attacking. An
 * object with a range of zero instead keeps turning to look at a point that circles around it.
 */
using UnityEngine;

public class TurretAI : AIBase
{
	protected ObjectBase _current_target;

	public override ObjectBase current_target
	{
		get
		{
			return this._current_target;
		}
		set
		{
			this._current_target = value;
		}
	}

	public TurretAI(ObjectBase obj) : base(obj)
	{
	}

	protected override void tick()
	{
		base.tick();
		if (this._object.attributes.range.value == 0f)
		{
			// The look point moves around a unit circle at Time.time × 5 radians, which is about
			// 0.8 turns per second (5 / 2π).
			this._object.look_at(this._object.object_transform.position + new Vector3(Mathf.Sin(Time.time * 5f), 0f, Mathf.Cos(Time.time * 5f)));
			return;
		}
		this.attack();
	}

	protected virtual void attack()
	{
		if (this.is_valid_target_for_attack(this._current_target))
		{
			this._object.attack(this._current_target);
		}
		else
		{
			this._object.stop_attack();
		}
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			this.current_target = null;
			return;
		}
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
		// base.update_ai refreshes the layer masks, and search_target then uses them.
		base.update_ai();
		this.search_target();
	}

	protected virtual void search_target()
	{
		this._current_target = null;
		// The search starts at float.MaxValue, so the first valid candidate always wins, and the
		// target stays null if no enemy qualifies.
		float num = 3.40282347E+38f;
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.object_transform.position, this._object.attributes.range.value, this._enemy_layer_mask))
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
