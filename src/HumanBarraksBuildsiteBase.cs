/*
 * Defines the shoppable build site for the human barraks, a BuildingBase rather than a barrak
 * controller, and binds its table to the type HumanBarraksBuildsite. It sits at _level 0 and is
 * sold from the army shop department with _sort_id 2. Its _produce names HumanBarraks, the level 1
 * table.
 */
using System.Collections;

public class HumanBarraksBuildsiteBase : BuildingBase {
	
	
	/// <summary>
	/// Create takes 200 money and cancel returns 100, half of that. The table shares the prefab
	/// path, the 4 by 4 size and the 250 hitpoints of HumanBarraks, and _require_hg_level is 1.
	/// </summary>
	private static Hashtable _data = new Hashtable {
	  {"_id", 108},
	  {"_name", "n_human_barraks"},
	  {"_description", "d_human_barraks"},
	  {"_editor_category", "buildings"},
	  {"_super_class", "BuildingBase"},
	  {"_is_road", false},
	  {"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
	  {"_shop_department", "army"},
	  {"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
	  {"_shoppable", true},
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
	  {"_hitpoints", 250f},
	  {"_scale", 1f},
	  {"_sort_id", 2},
	  {"_projectile_speed", 25f},
	  {"_costs", new RewardData(new Hashtable {
	    {"create", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -200)
	      })
	    })},
	    {"cancel", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 100)
	      })
	    })}
	  })},
	  {"_item_category", "buildings"},
	  {"_primary_damage_multiplier", 1f},
	  {"_tag", "barraks"},
	  {"_race", "human"},
	  {"_width", 4},
	  {"_height", 4},
	  {"_level", 0},
	  {"_preview_scale", 0.8f},
	  {"_produce", "HumanBarraks"},
	  {"_require_hg_level", 1},
	  {"_item_name", "HumanBarraksBuildsite"}
	};
	
	public static Baseclass _base_class = new Baseclass(typeof(HumanBarraksBuildsite), _data);
	


  public override Baseclass base_class { get { return _base_class; }  }
}
