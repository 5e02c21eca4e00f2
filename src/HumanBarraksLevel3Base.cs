/*
 * Supplies the level 3 human barraks settings and ties them to the type HumanBarraksLevel3 through
 * one static Baseclass that every instance gets from base_class. Hitpoints rise to 280, _capacity
 * to 35 and _stage_length to 1800. _units_produce now holds three names in this order:
 * HumanShoker, HumanSniper and HumanThief.
 */
using System.Collections;

public class HumanBarraksLevel3Base : HumanBarrakControllerBase {
	
	
	/// <summary>
	/// Create takes 5000 money and cancel gives back 2500, half of that, while boost still takes 10
	/// gold. _produce names HumanBarraksLevel4, and _require_hg_level stays at 1, as at level 2 and
	/// the build site.
	/// </summary>
	private static Hashtable _data = new Hashtable {
	  {"_id", 111},
	  {"_name", "n_human_barraks"},
	  {"_description", "d_human_barraks"},
	  {"_editor_category", "buildings"},
	  {"_super_class", "HumanBarrakControllerBase"},
	  {"_is_road", false},
	  {"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
	  {"_shop_department", "buildings"},
	  {"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
	  {"_shoppable", false},
	  {"_move", true},
	  {"_fake", false},
	  {"_object_height", 7f},
	  {"_armor", 1f},
	  {"_damage", 0f},
	  {"_range", 0f},
	  {"_speed", 0f},
	  {"_attack_rate", 0f},
	  {"_attack_aoe", 0f},
	  {"_agr_radius", 0f},
	  {"_rotation_speed", 0f},
	  {"_priority_tag", 4},
	  {"_hitpoints", 280f},
	  {"_scale", 1f},
	  {"_sort_id", 10000},
	  {"_projectile_speed", 25f},
	  {"_costs", new RewardData(new Hashtable {
	    {"create", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -5000)
	      })
	    })},
	    {"cancel", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 2500)
	      })
	    })},
	    {"boost", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("gold", -10)
	      })
	    })}
	  })},
	  {"_item_category", "buildings"},
	  {"_primary_damage_multiplier", 1f},
	  {"_tag", "barraks"},
	  {"_race", "human"},
	  {"_width", 4},
	  {"_height", 4},
	  {"_produce", "HumanBarraksLevel4"},
	  {"_capacity", 35},
	  {"_units_produce", new string[] {"HumanShoker", "HumanSniper", "HumanThief"}},
	  {"_stage_length", 1800},
	  {"_preview_scale", 0.8f},
	  {"_level", 3},
	  {"_require_hg_level", 1},
	  {"_item_name", "HumanBarraksLevel3"}
	};
	
	public static Baseclass _base_class = new Baseclass(typeof(HumanBarraksLevel3), _data);
	


  /// <summary>
  /// Returns the shared static instance, so no table is built per object.
  /// </summary>
  public override Baseclass base_class { get { return _base_class; }  }
}
