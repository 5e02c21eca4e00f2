/*
 * Adds random decorative props to the player's own base outside the tutorial. Once props_time is
 * past the interval and there are fewer props than the maximum, a random prop class is picked and
 * a chance roll is made. A free spot is then found by random sampling, and a create_prop command
 * is queued.
 */
using System;
using System.Collections;

public class PropsManager
{
	public static void check_props()
	{
		if(Config.is_player_user() && !TutorialManager.tutorial_active)
		{
			// Seeds UnityEngine.Random with server time, so spot sampling depends on it; the class
			// and chance rolls use a separate System.Random.
			UnityEngine.Random.seed = Config.scene.server_time;

			// обычные пропсы
			check_default_props();
		}
	}

	private static void check_default_props() 
	{
		int time = (int)Config.app_user.props_time;
		if(time > SharedConfig.props_interval) 
		{
			int current_props_count = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, "prop");
			if (current_props_count < SharedConfig.props_max_count) 
			{
				create_prop();
			}
		}
	}

	private static void check_ny_spruce() 
	{
		// Time since the last spruce is server time minus the saved counter, which defaults to 0.
		int time = Config.scene.server_time - Config.app_user.get_counter("ny_spruce_time", 0);
		if(time > SharedConfig.ny_spruce_interval) 
		{
			int current_props_count = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, "ny_spruce");
			if (current_props_count < SharedConfig.ny_spruce_max_count) 
			{
				create_spruce();
			}
		}
	}

	private static void create_prop() 
	{
		Random rand = new Random();
		Baseclass prop_class = ObjectBase.class_baseclass_from_name(SharedConfig.props[rand.Next(0, SharedConfig.props.Length)]);
		// The roll is 0..99 and passes when it is at most _chance. Example: _chance 30 passes on
		// 31 of 100 rolls.
		int chance = rand.Next(0, 100);
		
		if(chance <= prop_class.get_param <int>("_chance"))
		{
			int new_x = 0;
			int new_y = 0;
			bool found = false;
			// Keeps drawing spots until can_place accepts one, at most once per cell of the sampled area.
			int attempts = (SharedConfig.field_width-4) * (SharedConfig.field_height-4);
			for(int i = 0; i < attempts; i++)
			{
				// The upper bound of Random.Range for ints is exclusive, so x runs from 2 to
				// field_width-3 and keeps a two-cell border.
				new_x = UnityEngine.Random.Range(2, SharedConfig.field_width-2);
				new_y = UnityEngine.Random.Range(2, SharedConfig.field_height-2);
				if(Config.field.can_place(new_x, new_y, prop_class.width, prop_class.height, AddObjectDlag.CHECH_BUILD_ZONE))
				{
					found = true;
					break;
				}
			}
			if(!found)
				return;
			Config.request_queue.add_queued_command("create_prop", new Hashtable(){{"class", prop_class.item_name},{"x", new_x},{"y", new_y}});
		}
	}

	private static void create_spruce()
	{
		Baseclass spruce_bs = ObjectBase.class_baseclass_from_name(SharedConfig.ny_spruce_class);
		for(int i = 0; i < (SharedConfig.field_width-4) * (SharedConfig.field_height-4); i++)
		{
			int new_x = UnityEngine.Random.Range(2, SharedConfig.field_width-2);
			int new_y = UnityEngine.Random.Range(2, SharedConfig.field_height-2);
			if(Config.field.can_place(new_x, new_y, spruce_bs.width, spruce_bs.height, AddObjectDlag.CHECH_BUILD_ZONE))
			{
				Config.request_queue.add_queued_command("create_ny_spruce", new Hashtable(){{"x", new_x},{"y", new_y}});
				break;
			}
		}
	}

	public static Hashtable process_local_create_prop(Hashtable json, RequestData RequestData)
	{
		return null;
	}
}
