using System.Collections.Generic;

/// <summary>
/// Army capacity: camps give "_capacity" for units and "_protectors_capacity" for base defenders;
/// the units' sizes fill it. Figures come from the player's own field and are kept for when
/// another field is shown (attacks, visits).
/// </summary>
public static class UnitsCapacityManager
{
	private static readonly string[] FACTORY_TAGS = { "barraks", "factory" };

	private static int _capacity;
	private static int _protectors_capacity;
	private static int _queued_size;
	private static List<Baseclass> _available_units = new List<Baseclass>();

	private static List<ObjectBase> objects_with_tag(string tag)
	{
		return FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, tag) ?? new List<ObjectBase>();
	}

	/// <summary>
	/// Recounts the camps and factory queues while the player's own field is shown.
	/// </summary>
	private static void update_from_field()
	{
		if (!Config.is_player_user())
		{
			return;
		}
		int capacity = 0, protectors = 0, queued = 0;
		foreach (ObjectBase camp in objects_with_tag("camp"))
		{
			if (camp == null || camp.base_class == null)
			{
				continue;
			}
			capacity += camp.base_class.capacity;
			object value = camp.base_class.get_param<object>("_protectors_capacity");
			protectors += value != null ? System.Convert.ToInt32(value) : 0;
		}
		foreach (string tag in FACTORY_TAGS)
		{
			foreach (ObjectBase obj in objects_with_tag(tag))
			{
				UnitsFactoryBase factory = obj as UnitsFactoryBase;
				if (factory != null)
				{
					queued += factory.get_total_queue_length();
				}
			}
		}
		_capacity = capacity;
		_protectors_capacity = protectors;
		_queued_size = queued;
	}

	/// <summary>
	/// Remembers which units the player's factories can train (their "_units_produce").
	/// </summary>
	public static void cache_available_units()
	{
		if (!Config.is_player_user())
		{
			return;
		}
		List<Baseclass> units = new List<Baseclass>();
		foreach (string tag in FACTORY_TAGS)
		{
			foreach (ObjectBase obj in objects_with_tag(tag))
			{
				if (obj == null || obj.base_class == null)
				{
					continue;
				}
				string[] produce = obj.base_class.get_param<object>("_units_produce") as string[];
				if (produce == null)
				{
					continue;
				}
				foreach (string name in produce)
				{
					Baseclass unit = ObjectBase.class_baseclass_from_name(name);
					if (unit != null && !units.Contains(unit))
					{
						units.Add(unit);
					}
				}
			}
		}
		_available_units = units;
		update_from_field();
	}

	public static List<Baseclass> get_available_units()
	{
		if (Config.is_player_user())
		{
			cache_available_units();
		}
		return new List<Baseclass>(_available_units);
	}

	public static int get_total_units_capacity()
	{
		update_from_field();
		return _capacity;
	}

	public static int get_total_units_protectors_capacity()
	{
		update_from_field();
		return _protectors_capacity;
	}

	/// <summary>
	/// Size of the units ready in the camps.
	/// </summary>
	public static int get_total_alive_units_size()
	{
		int size = 0;
		foreach (UserItem unit in ItemsManager.all_units())
		{
			size += (int)unit.count * unit.baseclass.size;
		}
		return size;
	}

	/// <summary>
	/// Size of all the player's units: in the camps and placed as base defenders.
	/// </summary>
	public static int get_total_inventory_units_size()
	{
		return get_total_alive_units_size() + DefenceUnitsManager.total_size;
	}

	/// <summary>
	/// Size of the units in the camps plus those queued in the factories.
	/// </summary>
	public static int get_total_units_size()
	{
		update_from_field();
		return get_total_alive_units_size() + _queued_size;
	}

	public static bool no_capacity_left
	{
		get { return get_total_alive_units_size() >= get_total_units_capacity(); }
	}
}
