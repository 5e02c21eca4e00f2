/*
 * Holds a game object's combat and movement stats as Attribute entries, each combining a base
 * value, an additive bonus and a fractional multiplier. Base values come from a Baseclass, either
 * through load_from_obj, which also reads the object's building flag and level, or through
 * load_from_baseclass, which takes the level as an argument. Both clear the bonuses, but only
 * load_from_baseclass then calls recalc, which derives each value, the cached squares, armor_coef,
 * dps and cps. Bonus changes take effect only after a later recalc.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectAttributes {
	public Attribute		max_hitpoints = new Attribute();
	public Attribute		speed = new Attribute();
	public Attribute		damage = new Attribute();
	public Attribute		armor= new Attribute();
	public Attribute		attack_rate = new Attribute();
	public Attribute		attack_aoe = new Attribute();
	public Attribute		range= new Attribute();
	public Attribute		agr_radius= new Attribute();
	public Attribute		safety_range= new Attribute();
	
	/// <summary>
	/// Current hitpoints, held within 0 to max_hitpoints.value by the hitpoints setter.
	/// </summary>
	protected float		_hitpoints;
	
	/// <summary>
	/// Set by recalc: 1 at zero armor, 0.5 when armor.value * ARMOR_COEF is 1, and closer to 0 as
	/// armor grows.
	/// </summary>
	public float		armor_coef;
	public float		shield;
	public float		dps;		//damage per seconds
	public float		cps; 		//cells per second
	public float		penalty_coef;
	public float		physics_radius;
	public float		rotation_speed;
	public float		projectile_speed;
	public float		primary_damage_multiplier;
	protected Baseclass	baseclass;
	protected ObjectBase obj;
	private static Dictionary<string, int> jo;
	public ObjectAttributes() {}


	public void load_from_obj(ObjectBase obj) {
		baseclass = obj.base_class;
		this.obj = obj;
		reset();
		reset_bonuses();
	}
	/// <summary>
	/// Fills base values only and leaves bonuses and derived values alone. Buildings take flat
	/// baseclass stats, and other objects take totals at baseclass.level - 1.
	/// </summary>
	public virtual void reset() {
		armor.base_value = obj.is_building ? baseclass.armor : baseclass.get_total_armor(baseclass.level - 1);
		speed.base_value = baseclass.speed;
		damage.base_value = obj.is_building ? baseclass.damage : baseclass.get_total_damage(baseclass.level - 1);
		range.base_value = baseclass.range;
		safety_range.base_value = baseclass.safety_range;
		max_hitpoints.base_value = obj.is_building ? baseclass.hitpoints : baseclass.get_total_hitpoints(baseclass.level - 1);
		attack_rate.base_value = baseclass.attack_rate;
		attack_aoe.base_value = baseclass.attack_aoe;
		agr_radius.base_value = baseclass.agr_radius;
		primary_damage_multiplier = baseclass.primary_damage_multiplier;
		check_hash();
		rotation_speed = baseclass.rotation_speed;
		projectile_speed = baseclass.projectile_speed;
		// If obj.level is 3, damage, hitpoints and armor are overwritten with totals at 2. If
		// obj.level is 1, the values from baseclass.level - 1 stay.
		int lvl = obj.level - 1;
		if (lvl != 0) {
			damage.base_value = obj.is_building ? baseclass.damage : baseclass.get_total_damage(lvl);
			max_hitpoints.base_value = obj.is_building ? baseclass.hitpoints : baseclass.get_total_hitpoints(lvl);
			armor.base_value = obj.is_building ? baseclass.armor : baseclass.get_total_armor(lvl);
		}
	}

	public virtual float hitpoints {
		// Clamps against the current max_hitpoints.value, so a value set before recalc has run is
		// clamped by whatever that value holds then.
		set {   _hitpoints=Mathf.Clamp(value,0,max_hitpoints.value);}
		get {return _hitpoints;}
	}
	public void check_hash(){
	}
	public void reset_bonuses() {
		// Each chained assignment zeroes both fields, and a zero multiplier becomes a factor of 1
		// in recalc.
		armor.add_value = armor.multiplier = 0;
		speed.add_value = speed.multiplier = 0;
		damage.add_value = damage.multiplier = 0;
		range.add_value = range.multiplier = 0;
		safety_range.add_value = safety_range.multiplier = 0;
		max_hitpoints.add_value = max_hitpoints.multiplier = 0;
		attack_rate.add_value = attack_rate.multiplier = 0;
		attack_aoe.add_value = attack_aoe.multiplier = 0;
		agr_radius.add_value = agr_radius.multiplier = 0;
	}
	public void recalc() {
		// Example: base 10, add 2, multiplier 0.5 gives (10 + 2) * 1.5 = 18.
		armor.value = (armor.base_value + armor.add_value) * (1 + armor.multiplier);
		// Only speed and attack_rate are floored at 0. The other values can come out negative.
		speed.value = Mathf.Max((speed.base_value + speed.add_value) * (1 + speed.multiplier), 0);
		damage.value = (damage.base_value + damage.add_value) * (1 + damage.multiplier);
		range.value = (range.base_value + range.add_value) * (1 + range.multiplier);
		safety_range.value = (safety_range.base_value + safety_range.add_value) * (1 + safety_range.multiplier);
		// Keeps the hitpoint ratio when the maximum changes: 50 of 100 becomes 100 of 200. A
		// previous maximum of 0 leaves hitpoints as they are.
		float old_maxhp = max_hitpoints.value;
		max_hitpoints.value = (max_hitpoints.base_value + max_hitpoints.add_value) * (1 + max_hitpoints.multiplier);
		if (old_maxhp != 0.0f) {
			hitpoints = (hitpoints / old_maxhp) * max_hitpoints.value;
		}
		attack_rate.value = Mathf.Max((attack_rate.base_value + attack_rate.add_value) * (1 + attack_rate.multiplier), 0);
		attack_aoe.value = (attack_aoe.base_value + attack_aoe.add_value) * (1 + attack_aoe.multiplier);
		agr_radius.value = (agr_radius.base_value + agr_radius.add_value) * (1 + agr_radius.multiplier);
		
		armor_coef = 1 - (armor.value * Config.ARMOR_COEF / (1 + armor.value * Config.ARMOR_COEF));
		// These squares are refreshed only here, so they go stale if a value changes without
		// recalc.
		range.sqrValue = range.value * range.value;
		safety_range.sqrValue = safety_range.value * safety_range.value;
		attack_aoe.sqrValue = attack_aoe.value * attack_aoe.value;
		agr_radius.sqrValue = agr_radius.value * agr_radius.value;
		
		// Example: damage 20 at attack_rate 1.5 gives dps 30. cps turns speed into cells by
		// dividing by CELL_SIZE.
		dps = damage.value * attack_rate.value;
		cps = speed.value / Config.CELL_SIZE;
		penalty_coef = 0.3f;
	}
	
	/// <summary>
	/// Same formula as armor_coef, applied to any armor value without touching the instance.
	/// </summary>
	public static float get_armor_coef(float _armorValue) {
		return (1 - (_armorValue  * Config.ARMOR_COEF / (1 + _armorValue * Config.ARMOR_COEF)));
	}
	
	/// <summary>
	/// Names must match exactly. An unknown name logs a warning and returns null.
	/// </summary>
	public Attribute GetAttribute(string attribute_name) {
		Attribute result = null;

		switch (attribute_name) {
			
			case "speed":			
				result = speed;
				break;
			
			case "agr_radius":		
				result = agr_radius;
				break;

			case "armor":			
				result = armor;
				break;
			
			case "damage":			
				result = damage;
				break;
			
			case "range":			
				result = range;
				break;
			
			case "max_hitpoints":	
				result = max_hitpoints;
				break;
			
			case "attack_rate":		
				result = attack_rate;
				break;
			
			case "attack_aoe":		
				result = attack_aoe;
				break;

			case "safety_range":
				result = safety_range;
				break;

			default:
				Debug.LogWarning("Attribute " + attribute_name + " doest not exists!");
				break;
		}

		return result;
	}
	
	/// <summary>
	/// Copies five fields into the existing Attribute rather than replacing the reference. An
	/// unknown name makes GetAttribute return null, and the first assignment then throws a
	/// NullReferenceException.
	/// </summary>
	public void SetAttribute(string attribute_name, Attribute attribute) {
		Attribute attr = GetAttribute(attribute_name);
		
		attr.value = attribute.value;
		attr.base_value = attribute.base_value;
		attr.multiplier = attribute.multiplier;
		attr.sqrValue = attribute.sqrValue;
		attr.add_value = attribute.add_value;
	}
	
	/// <summary>
	/// Works without an ObjectBase, so upgrade_id takes the place of is_building in choosing flat
	/// or total stats. Ends with recalc, so the values are ready at once.
	/// </summary>
	public void load_from_baseclass(Baseclass baseclass, int unit_current_level) {
		this.baseclass = baseclass;
		set_values_from_baseclass(unit_current_level);
		reset_bonuses();
		recalc();
	}
	
	private void set_values_from_baseclass(int level) {
		armor.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.armor : baseclass.get_total_armor(baseclass.level - 1);
		speed.base_value = baseclass.speed;
		damage.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.damage : baseclass.get_total_damage(baseclass.level - 1);
		range.base_value = baseclass.range;
		safety_range.base_value = baseclass.safety_range;
		max_hitpoints.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.hitpoints : baseclass.get_total_hitpoints(baseclass.level - 1);
		attack_rate.base_value = baseclass.attack_rate;
		attack_aoe.base_value = baseclass.attack_aoe;
		agr_radius.base_value = baseclass.agr_radius;
		primary_damage_multiplier = baseclass.primary_damage_multiplier;
		rotation_speed = baseclass.rotation_speed;
		projectile_speed = baseclass.projectile_speed;
		// Unlike reset, the totals here use the level as passed, not that level minus one. A level
		// of 0 keeps the totals at baseclass.level - 1.
		if (!level.Equals(0)) {
			damage.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.damage : baseclass.get_total_damage(level);
			max_hitpoints.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.hitpoints : baseclass.get_total_hitpoints(level);
			armor.base_value = baseclass.upgrade_id.Equals(0) ? baseclass.armor : baseclass.get_total_armor(level);		
		}
	}
}
