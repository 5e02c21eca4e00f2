/// <summary>
/// Building AI that, on the first update that finds a valid enemy within range, makes the clan hall
/// spawn its units and then disables itself, so units spawn only once per enabling.
/// </summary>
public class ClanHallBuildingAI : AIBase
{
	public ClanHallBuildingAI(ObjectBase obj) : base(obj)
	{
	}

	public override void update_ai()
	{
		this.update_masks();
		foreach (ObjectBase current in ObjectsInRadiusManager.objects_in_radius_physics_mask(this._object.object_transform.position, this._object.attributes.range.value, this._enemy_layer_mask))
		{
			if (this.is_valid_target_for_attack(current))
			{
				(this._object as ClanHallBuildingBase).spawn_units();
				this.enabled = false;
				return;
			}
		}
	}
}
