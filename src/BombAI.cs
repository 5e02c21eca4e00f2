/*
 * Attacker AI that first sends the bomb to wall-breaker targets from Config.object_manager,
 * choosing the first candidate that lies in a different grid zone from the bomb. The static
 * no_targets flag is shared by all bombs. Once any search finds no such candidate, every BombAI
 * falls back to AttackerUnitAI targeting and ignores wall-destroyed events.
 */
using UnityEngine;

public class BombAI : AttackerUnitAI
{
	public static bool no_targets;

	private bool _free_fire;

	private bool _has_target;

	private float _last_dist;

	public BombAI(ObjectBase obj) : base(obj)
	{
		this._update_target_timer = Time.time + 1f;
	}

	protected override void on_wall_destoyed(ObjectBase wall)
	{
		// The implicit bool conversion on Unity objects also treats destroyed objects as absent.
		if (!wall || !this._object || BombAI.no_targets)
		{
			return;
		}
		float sqrMagnitude = (wall.object_transform.position - this._object.object_transform.position).sqrMagnitude;
		if (sqrMagnitude > this._object.attributes.agr_radius.sqrValue * 2f)
		{
			return;
		}
		// When a wall falls nearby, the current wall-breaker target is dropped, the path is reset
		// and the search starts again.
		if (this._has_target && !BombAI.no_targets)
		{
			this.current_target = null;
			this._can_attack = false;
			this._has_target = false;
			this._last_dist = 0f;
			(this._object as UnitBase).reset_path();
			this.next_target();
		}
	}

	private void next_target()
	{
		if (!this._has_target && !BombAI.no_targets)
		{
			this._last_dist = 0f;
			// Each query passes the squared distance of the previous candidate, starting at 0. The
			// loop skips candidates in the bomb's own zone and ends when the manager returns null.
			while ((this.current_target = Config.object_manager.get_target_for_wallbraker(this._object, this._last_dist)))
			{
				Vector3 vector = this._object.object_transform.position - this.current_target.object_transform.position;
				this._last_dist = vector.sqrMagnitude;
				if (!Config.field.grid_zones.is_same_zone(this._object.object_transform.position, this.current_target.object_transform.position))
				{
					if (this._object)
					{
						(this._object as UnitBase).go_to(this.current_target, false);
					}
					this._has_target = true;
					return;
				}
			}
			// Reached only when the manager runs out of candidates. Setting this flag switches all
			// bombs to the fallback behaviour.
			BombAI.no_targets = true;
			return;
		}
	}

	public override void update_ai()
	{
		if (this._object.disable_ai)
		{
			return;
		}
		if (BombAI.no_targets)
		{
			base.update_ai();
			return;
		}
		if (!this._has_target)
		{
			this.next_target();
		}
	}
}
