/*
 * Keeps battlefield objects in linked lists by side and kind, in lists of defenders by priority,
 * and in unit counts per player and class tag, then answers targeting queries from these. add
 * places each object into its lists and raises its count. clear rebuilds every collection, so
 * objects added before it are forgotten. The target searches walk the lists and compare squared
 * distances, which avoids square roots while keeping the same order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectManager {

	public LightList<ObjectBase> defenders;
	public LightList<ObjectBase> attackers;
	public LightList<ObjectBase> buildings;
	public LightList<ObjectBase> naturals;
	public LightList<ObjectBase> units;
	private List<LightList<ObjectBase>> _priority_defenders_lists;
	/// <summary>
	/// Two maps, one per player index 0 and 1, each from a class tag to its live count.
	/// </summary>
	private Dictionary<string, int>[] unitsCount;

	public ObjectManager() {
		clear();
	}

	public void clear() {
		this.defenders = new LightList<ObjectBase>();
		this.attackers = new LightList<ObjectBase>();
		this.buildings = new LightList<ObjectBase>();
		this.naturals = new LightList<ObjectBase>();
		this.units = new LightList<ObjectBase>();
		// One list per entry of SharedConfig.priorities; an object's priority_tag picks its list.
		_priority_defenders_lists = new List<LightList<ObjectBase>>(SharedConfig.priorities.Length);
		for(int i = 0; i < SharedConfig.priorities.Length; i ++) {
			_priority_defenders_lists.Add(new LightList<ObjectBase>());
		}
		this.unitsCount = new Dictionary<string, int>[2];
		this.unitsCount[0] = new Dictionary<string, int>();
		this.unitsCount[1] = new Dictionary<string, int>();
	}

	public int get_unit_count(string unitTag, int player) {
		if(this.unitsCount[player].ContainsKey(unitTag))
			return this.unitsCount[player][unitTag];
		return 0;
	}

	public IEnumerable all_units() {
		LightListNode<ObjectBase> cur_obj = this.units.First;
		while(cur_obj != null) {
			yield return cur_obj.Item;
			cur_obj = cur_obj.Next;
		}
	}

	/// <summary>
	/// Yields units first, then buildings; naturals and objects of neither kind are never yielded.
	/// </summary>
	public IEnumerable all() {
		LightListNode<ObjectBase> cur_obj = this.units.First;
		while(cur_obj != null) {
			yield return cur_obj.Item;
			cur_obj = cur_obj.Next;
		}
		cur_obj = this.buildings.First;
		while(cur_obj != null) {
			yield return cur_obj.Item;
			cur_obj = cur_obj.Next;
		}
	}

	public void add(ObjectBase obj) {
		// Temp objects are ignored; natural objects only go into naturals and are not counted.
		if(obj.is_temp_object)
			return;
		if(obj.is_natural)
		{
			naturals.Add(obj);
			return;
		}
		else
		{
			if(obj.side == Config.SIDE_ATTACKER)
				attackers.Add(obj);
			else if(obj.side == Config.SIDE_DEFENDER)
				defenders.Add(obj);
		}
		// An object that is neither a unit nor a building still goes into its side list and is
		// counted.
		if(obj is UnitBase)
			units.Add(obj);
		if(obj is BuildingBase)
			buildings.Add(obj);
		if(obj.side == Config.SIDE_DEFENDER)
			this.add_to_priority_defenders_ist(obj);

		this.on_added_units(obj);
	}

	/// <summary>
	/// Removes only the first matching node from defenders; the other lists and the counts stay
	/// unchanged.
	/// </summary>
	public void remove_from_defenders(ObjectBase obj)
	{
		LightListNode<ObjectBase> node = defenders.First;
		while(node != null)
		{
			if(node.Item == obj)
			{
				defenders.Remove(node);
				break;
			}
			node = node.Next;
		}
	}

	public void on_removed_units(ObjectBase obj)
	{
		// A missing tag is created at 0 and then lowered, so removing before adding leaves a count
		// of -1.
		if(!this.unitsCount[obj.player].ContainsKey(obj.base_class.tag))
			this.unitsCount[obj.player].Add(obj.base_class.tag, 0);
		this.unitsCount[obj.player][obj.base_class.tag]--;
	}

	public void on_added_units(ObjectBase obj)
	{
		if(!this.unitsCount[obj.player].ContainsKey(obj.base_class.tag))
			this.unitsCount[obj.player].Add(obj.base_class.tag, 0);
		this.unitsCount[obj.player][obj.base_class.tag]++;
	}

	private void add_to_priority_defenders_ist(ObjectBase obj) {
		this._priority_defenders_lists[obj.priority_tag].Add(obj);
	}
	
	/// <summary>
	/// Looks only at allies in the seeker's grid zone that are not buildings and not of the
	/// seeker's own class. It picks the nearest damaged one, or failing that the nearest one at
	/// full health, and gives null if none qualify.
	/// </summary>
	public ObjectBase get_target_for_medic(ObjectBase seeker) {
		if(seeker == null)
			return null;
		LightList<ObjectBase> ally_list;
		// выбираем список юнитов союзной стороны
		if(seeker.side == Config.SIDE_ATTACKER)
			ally_list = attackers;
		else
			ally_list = defenders;
		Vector3 seekerPosition = seeker.object_transform.position;
		ObjectBase targetWithoutDamage = null;
		ObjectBase targetWithDamage = null;
		float nearestSqrDist = float.PositiveInfinity;
		float minDamageSqrDist = float.PositiveInfinity;
		LightListNode<ObjectBase> cur_node = ally_list.First;
		while(cur_node != null) {
			if(cur_node.Item.is_building || seeker.base_class.class_id == cur_node.Item.base_class.class_id || !Config.field.grid_zones.is_same_zone(seeker.object_transform.position, cur_node.Item.object_transform.position)) {
				cur_node = cur_node.Next;
				continue;
			}
			float curSqrDist = (seekerPosition - cur_node.Item.object_transform.position).sqrMagnitude;
			// Example: ally A at squared distance 4 with full hitpoints and ally B at 25 with
			// damage; B is returned, because any damaged ally comes before undamaged ones.
			if(cur_node.Item.attributes.hitpoints < cur_node.Item.attributes.max_hitpoints.value) {
				if(curSqrDist < minDamageSqrDist) {
					targetWithDamage = cur_node.Item;
					minDamageSqrDist = curSqrDist;
				}
			} else {
				if(curSqrDist < nearestSqrDist) {
					targetWithoutDamage = cur_node.Item;
					nearestSqrDist = curSqrDist;
				}
			}
			cur_node = cur_node.Next;
		}
		return targetWithDamage != null ? targetWithDamage : targetWithoutDamage;
	}
	
	/// <summary>
	/// Gives the nearest defender that is not a wall and whose squared distance is strictly greater
	/// than sqr_last_dist. Example: with sqr_last_dist 16 and defenders at 9 and 25, the one at 25
	/// is returned; if none qualify the result is null.
	/// </summary>
	public ObjectBase get_target_for_wallbraker(ObjectBase seeker, float sqr_last_dist) {
		Vector3 seekerPosition = seeker.object_transform.position;
		ObjectBase target = null;
		float nearestSqrDist = float.PositiveInfinity;
		LightListNode<ObjectBase> cur_node = defenders.First;
		while(cur_node != null) {
			if(cur_node.Item.is_wall) {
				cur_node = cur_node.Next;
				continue;
			}
			float curSqrDist = (seekerPosition - cur_node.Item.object_transform.position).sqrMagnitude;
			if(curSqrDist < nearestSqrDist && curSqrDist > sqr_last_dist) {
				target = cur_node.Item;
				nearestSqrDist = curSqrDist;
			}
			cur_node = cur_node.Next;
		}
		return target;
	}

	// в этом методе я сначала перебираю объекты с высоким приоритетом, и возвращаю их
	// в случае, если их нет - я перебираю низшие по приоритету объ-ы
	public ObjectBase get_target_with_priority(ObjectBase seeker, out bool any_target, float max_sqr_range = float.MaxValue, bool allow_wall = false) {
		// any_target stays true when the seeker has no priorities; otherwise it shows whether the
		// last priority checked was -1.
		any_target = true;
		if(seeker.priorities == null)
			return null;
		Vector3 seekerPosition = seeker.object_transform.position;
		ObjectBase nearest_target = null;
		// для врага
		// в этих списках содержатся юниты только врагов
		float nearestSqrDist = float.PositiveInfinity;
		bool has_wall = false;
		for(int priority_index = 0; priority_index < seeker.priorities.Length; ++priority_index) {
			// A priority of -1 searches the whole defenders list instead of one priority list.
			any_target = seeker.priorities[priority_index] == -1;
			LightListNode<ObjectBase> cur_node;
			if(any_target)
				cur_node = defenders.First;
			else
				cur_node = this._priority_defenders_lists[seeker.priorities[priority_index]].First;
			while(cur_node != null) {
				// The Unity bool check skips objects whose transform has been destroyed.
				if(cur_node.Item.object_transform) {
				float curSqrDist = (seekerPosition - cur_node.Item.object_transform.position).sqrMagnitude;
				if(curSqrDist > max_sqr_range) {
					cur_node = cur_node.Next;
					continue;
				}
				if(cur_node.Item.is_wall)
				{
					// Walls get 100000 added to their squared distance, so a non-wall in range
					// beats them. Example: a wall at 4 counts as 100004 and loses to a non-wall at
					// 900.
					curSqrDist += 100000;
				} else {
					// has_wall turns true as soon as any non-wall target in range has been seen.
					has_wall = true;
				}
				if(curSqrDist < nearestSqrDist) 
				{
					nearest_target = cur_node.Item;
					nearestSqrDist = curSqrDist;
				}
				}
				cur_node = cur_node.Next;
			}
			if(nearest_target != null)
			{
				// The search stops early if walls are allowed, a non-wall was seen, or this
				// priority value is 2. Otherwise it moves on to the next priority and keeps the
				// best target and distance found so far.
				if(allow_wall || has_wall || seeker.priorities[priority_index] == 2)
					return nearest_target;
			}
		}
		// After all priorities a result is kept only if a non-wall was seen; a result made only of
		// walls gives null.
		if(has_wall)
			return nearest_target;
		return null;
	}
}
