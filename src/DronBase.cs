/*
 * Runs a wandering unit that starts at a random spot and heads toward a target point. When it
 * comes within 5 units of the target, it picks its next behaviour at random from its methods whose
 * names begin with "Action". It cannot be selected or viewed.
 */
using UnityEngine;

using System.Reflection;
using System.Linq;
using System.Collections.Generic;

public class DronBase : UnitBase
{
	public override void on_init()
	{
		base.on_init();
		set_position(Random.Range(-30, 40), Random.Range(-25, 25));
		DoAction();
	}
	
	protected Vector3 _end_point;
	protected override void process_move()
	{
		// `sqrMagnitude` below 25 means a distance below 5.
		if((_end_point-object_transform.position).sqrMagnitude < 25)
		{
			DoAction();
			return;
		}
		Vector3 direction = (_end_point - transform.position).normalized;		
		// Turns toward the target at the rotation speed, then moves forward by the unit's speed
		// for one fixed step.
		transform.rotation = Quaternion.Slerp(object_transform.rotation, Quaternion.LookRotation(direction), Time.fixedDeltaTime * attributes.rotation_speed);
        transform.Translate(Vector3.forward * attributes.speed.value * Time.fixedDeltaTime);
	}
	
	ObjectBase headquarter;
	private ObjectBase Headquarter
	{
		get
		{
			if(headquarter == null)
			{
				foreach(KeyValuePair<int, ObjectBase> building in Config.field._id_to_object)
				{
					// `IsSubclassOf` matches only derived types, not `HeadquarterBase` itself; the
					// first match is cached.
					if(building.Value.GetType().IsSubclassOf(typeof(HeadquarterBase)))
					{
						headquarter = building.Value;
						break;
					}
				}
			}
			return headquarter;
		}
	}
	
	protected void ActionObject()
	{
		// A random index into the field's objects, found by counting during enumeration.
		int random_building = Random.Range(0, Config.field._id_to_object.Count);
		
		int i = 0;
		
		ObjectBase building = null;
		
		foreach(KeyValuePair<int, ObjectBase> b in Config.field._id_to_object)
		{
			if(i++ == random_building)
			{
				building = b.Value;
				break;
			}
		}
		
		_end_point = building.transform.position;
	}
	
	public void ActionPoint()
	{
		Vector3 min = Config.field.grid_bounds.min;
		Vector3 max = Config.field.grid_bounds.max;
		// A random point within the grid bounds that keeps the unit's current height.
		_end_point = new Vector3(Random.Range(min.x, max.x),transform.position.y, Random.Range(min.z, max.z));
	}
	
	public void DoAction()
	{
		// Every instance method whose name starts with "Action" becomes a candidate, including
		// those of subclasses; each is invoked with no arguments, so a new one must take no
		// parameters.
		MethodInfo[] mthds = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		List<MethodInfo> actions = new List<MethodInfo>();
		
		foreach(MethodInfo mthd in mthds)
		{
			if(mthd.Name.StartsWith("Action"))
				actions.Add(mthd);
		}
		int i = Random.Range(0, actions.Count);
		actions[i].Invoke(this, null);
	}
	
	public override void on_prefab_loaded ()
	{
			
	}
	
	public override bool execute_tool()
	{
		return false;
	}
	
	public override bool execute_view_tool ()
	{
		return false;
	}
}
