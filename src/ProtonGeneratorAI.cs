/*
 * Turret AI that collects every valid enemy within range into a reused list and, on each tick,
 * passes the whole list to ProtonGeneratorBase.attack instead of a single target. The list is
 * cleared at the start of every search, so it always holds the result of the latest update_ai.
 */
using System.Collections.Generic;

public class ProtonGeneratorAI : TurretAI
{
	private List<ObjectBase> _targets;

	public ProtonGeneratorAI(ObjectBase obj) : base(obj)
	{
		this._targets = new List<ObjectBase>();
	}

	protected override void attack()
	{
		// When the list is empty, no attack is made, and stop_attack is not called either.
		if (this._targets.Count > 0)
		{
			(this._object as ProtonGeneratorBase).attack(this._targets);
		}
	}

	protected override void search_target()
	{
		this._targets.Clear();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.object_transform.position, this._object.attributes.range.value, this._enemy_layer_mask))
		{
			if (this.is_valid_target_for_attack(current) && current != this._object)
			{
				this._targets.Add(current);
			}
		}
	}
}
