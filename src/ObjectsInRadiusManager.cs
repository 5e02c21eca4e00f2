/*
 * Bit flags that describe which objects a skill may affect, and helpers that use them.
 * check_targets turns a mask into localized labels for a skill dialog. The radius queries gather
 * ObjectBase components with Physics.OverlapSphere and can narrow them to the highest armor or
 * hitpoints, or filter them by target flags relative to one player. get_physics_mask turns target
 * flags into the layer mask used by that overlap query.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectsInRadiusManager {
	public const int TARGET_ME = 1;
	public const int TARGET_ALLY_UNIT = 2;
	public const int TARGET_ALLY_BUILDING = 4;
	public const int TARGET_ENEMY_BUILDINS = 8;
	public const int TARGET_ENEMY_WALL = 16;
	public const int TARGET_ENEMY_TURRET = 32;
	public const int TARGET_ENEMY_RESOURCE = 64;
	public const int TARGET_ENEMY_UNITS = 128;
	public const int TARGET_ENEMY_TRAPS = 256;
	/// <summary>
	/// Equals 504, all enemy bits together; TARGET_ALLY below equals 7.
	/// </summary>
	public const int TARGET_ENEMY = TARGET_ENEMY_BUILDINS | TARGET_ENEMY_WALL | TARGET_ENEMY_TURRET | TARGET_ENEMY_RESOURCE | TARGET_ENEMY_UNITS | TARGET_ENEMY_TRAPS;
	public const int TARGET_ALLY = TARGET_ME | TARGET_ALLY_BUILDING | TARGET_ALLY_UNIT;

	public ObjectsInRadiusManager() {
	}
	public static string[] check_targets(Baseclass skill) {
		return check_targets(skill.get_param <int> ("_target"), skill.get_param <int> ("_primary_target", 0), skill.get_param<float>("_primary_multiplier", 1.0f));
	}
	public static string[] check_targets(SkillBase skill) {
		return check_targets(skill.target, skill.primary_target, skill.primary_multiplier);
	}
	
	public static string[] check_targets(int mask, int primary_target = 0, float primary_mltiplier = 1.0f) {
		List<string> targets = new List<string>();
		// Exactly 8|16|128 = 152 is shown as a single enemy label instead of three.
		if(mask == (TARGET_ENEMY_BUILDINS|TARGET_ENEMY_WALL|TARGET_ENEMY_UNITS)) {
			targets.Add(LanguageManager.get_key("skill_dialog_target_enemy"));
		} else {
			Dictionary<int, string> names = new Dictionary<int, string>() {
				{TARGET_ME, "skill_dialog_target_me"},
				{TARGET_ALLY_UNIT, "skill_dialog_target_ally_unit"},
				{TARGET_ALLY_BUILDING, "skill_dialog_target_ally_building"},
				{TARGET_ENEMY_BUILDINS, "skill_dialog_target_enemy_building"},
				{TARGET_ENEMY_WALL, "skill_dialog_target_enemy_wall"},
				{TARGET_ENEMY_TURRET, "skill_dialog_target_enemy_turret"},
				{TARGET_ENEMY_RESOURCE, "skill_dialog_target_enemy_resourse"},
				{TARGET_ENEMY_UNITS, "skill_dialog_target_enemy_unit"},
				{TARGET_ENEMY_TRAPS, "skill_dialog_target_enemy_traps"},
			};
			foreach(var pair in names) {
				if((mask & pair.Key) != 0) {
					// The "me" label appears only when the mask is exactly TARGET_ME. Example: a
					// mask of 7 lists only the ally unit and ally building labels.
					if(pair.Key == TARGET_ME && mask != TARGET_ME)
						continue;
					string tmp = LanguageManager.get_key(pair.Value);
					// Bits also set in primary_target get the multiplier added. Example:
					// primary_target 8 with 1.5 gives the building label followed by "(x1.5)".
					if((primary_target & pair.Key) != 0)
						tmp += "(x" + primary_mltiplier.ToString() + ")";
					targets.Add(tmp);
				}
			}
		}
		return targets.ToArray();
	}

	public static List<ObjectBase> objects_in_radius_physics_mask(Vector3 center, float radius, int mask = -1)
	{
		// The default mask of -1 checks all layers; colliders without an ObjectBase are skipped.
		Collider[] colliders = Physics.OverlapSphere(center, radius, mask);
		List<ObjectBase> result = new List<ObjectBase>();
		foreach(Collider collider in colliders)
		{
			ObjectBase obj = collider.GetComponent<ObjectBase>();
			if(obj != null)
				result.Add(obj);
		}
		return result;
	}

	public static IEnumerable<ObjectBase> objects_in_radius_with_higher_armor(Vector3 center, float radius, int mask = -1)
	{
		Collider[] colliders = Physics.OverlapSphere(center, radius, mask);
		ObjectBase obj = get_highest_armor(colliders);
		if(obj != null)
			yield return obj;
	}
	
	public static ObjectBase get_highest_armor(Collider[] colliders)
	{
		// The first collider's object is picked in advance and the best value starts at 0, so if
		// no armor is above 0 the first object is returned. Ties keep the earlier object, and an
		// empty array gives null.
		float armor = 0;
		ObjectBase obj = null;
		if(colliders.Length > 0)
			obj = colliders[0].GetComponent<ObjectBase>();
		foreach(Collider collider in colliders)
		{
			ObjectBase obj1 = collider.GetComponent<ObjectBase>();
			if(obj1 != null && obj1.attributes.armor.value > armor)
			{
				obj = obj1;
				armor = obj1.attributes.armor.value;
			}
		}
		return obj;
	}

	public static IEnumerable<ObjectBase> objects_in_radius_with_higher_hp(Vector3 center, float radius, int mask = -1)
	{
		Collider[] colliders = Physics.OverlapSphere(center, radius, mask);
		ObjectBase obj = get_highest_hp(colliders);
		if(obj != null)
			yield return obj;
	}
	
	public static ObjectBase get_highest_hp(Collider[] colliders)
	{
		// Same rule as get_highest_armor, using current hitpoints.
		float hp = 0;
		ObjectBase obj = null;
		if(colliders.Length > 0)
			obj = colliders[0].GetComponent<ObjectBase>();
		foreach(Collider collider in colliders)
		{
			ObjectBase obj1 = collider.GetComponent<ObjectBase>();
			if(obj1 != null && obj1.attributes.hitpoints > hp)
			{
				obj = obj1;
				hp = obj1.attributes.hitpoints;
			}
		}
		return obj;
	}

	public static IEnumerable<ObjectBase> objects_in_radius_target_mask(ObjectBase seacher, float radius, int target_mask = -1)
	{
		// A mask of exactly TARGET_ME yields only the searcher and runs no physics query.
		if(target_mask == TARGET_ME)
		{
			yield return seacher;
			yield break;
		}
		foreach(ObjectBase target in objects_in_radius_target_mask(seacher.player, seacher.object_transform.position, radius, target_mask))
			yield return target;
	}

	public static IEnumerable<ObjectBase> objects_in_radius_target_mask(int player, Vector3 center, float radius, int target_mask = -1)
	{
		// The layer mask narrows colliders to the player's own and/or opposing layer first;
		// object_mask then checks the exact kind relative to that player.
		Collider[] colliders = Physics.OverlapSphere(center, radius, get_physics_mask(player, target_mask));
		List<ObjectBase> objs = new List<ObjectBase>();
		foreach(Collider collider in colliders)
		{
			ObjectBase obj = collider.GetComponent<ObjectBase>();
			if(obj != null && (obj.object_mask(player) & target_mask) > 0)
				if((obj.object_mask(player) & ObjectsInRadiusManager.TARGET_ENEMY_WALL) > 0)
					objs.Add(obj);
				else
					objs.Insert(0, obj);
		}
		return objs;
	}

	public static int get_physics_mask(int player, int target_mask)
	{
		int mask = 0;
		// "& 31" keeps the shift within 0..31. Example: player 0 with mask 128 sets only the enemy
		// layer bit 1 << PLAYER_LAYERS[1]; the 1-player index assumes players are 0 and 1.
		if((target_mask & ObjectsInRadiusManager.TARGET_ALLY) > 0)
			mask += 1 << (Config.PLAYER_LAYERS[player] & 31);
		if((target_mask & ObjectsInRadiusManager.TARGET_ENEMY) > 0)
			mask += 1 << (Config.PLAYER_LAYERS[1-player] & 31);
		return mask;
	}
}
