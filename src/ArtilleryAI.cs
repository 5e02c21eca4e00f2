/// <summary>
/// Turret AI that also rejects targets closer than the base class's safety_range. The constructor
/// squares that range once, so the check can compare squared distances without taking a square
/// root.
/// </summary>
public class ArtilleryAI : TurretAI
{
	private float _sqr_safety_range;

	public ArtilleryAI(ObjectBase obj) : base(obj)
	{
		this._sqr_safety_range = this._object.base_class.safety_range * this._object.base_class.safety_range;
	}

	protected override bool is_valid_target_for_attack(ObjectBase target)
	{
		return base.is_valid_target_for_attack(target) && ObjectBase.sqr_distance_to_target(this._object.object_transform.position, target) >= this._sqr_safety_range;
	}
}
