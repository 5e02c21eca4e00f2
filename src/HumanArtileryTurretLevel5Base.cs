/*
 * Holds the fixed settings of the level 5 human artilery turret in a static key-value table and
 * pairs it with the type HumanArtileryTurretLevel5 through one static Baseclass, which the
 * base_class override returns. The table's _produce entry names HumanArtileryTurretLevel6, whose
 * settings follow. Its costs take 7000000 money on create and pay back 3500000, half of that, on
 * cancel.
 */
using System.Collections;

public class HumanArtileryTurretLevel5Base : HumanArtileryControllerBase {
	
	
	/// <summary>
	/// Each key must appear only once, because the initializer calls Hashtable.Add, which throws on
	/// a repeated key and so fails type initialization. The literal suffix fixes the boxed type, so
	/// 6f is stored as a float and 2 as an int.
	/// </summary>
	private static Hashtable _data = new Hashtable {
	  {"_id", 82},
	  {"_name", "n_human_artilery"},
	  {"_description", "d_human_artilery"},
	  {"_editor_category", "buildings"},
	  {"_super_class", "HumanArtileryControllerBase"},
	  {"_is_road", false},
	  {"_prefab_path", "Prefubs/Buildings/Human/human_art_l5"},
	  {"_shop_department", "buildings"},
	  {"_shop_icon", "{0}/images/icons/HumanArtileryTurret.png"},
	  {"_shoppable", false},
	  {"_move", true},
	  {"_fake", false},
	  {"_object_height", 6f},
	  {"_armor", 1f},
	  {"_damage", 78f},
	  {"_range", 35f},
	  {"_speed", 0f},
	  {"_attack_rate", 0.769f},
	  {"_attack_aoe", 5f},
	  {"_agr_radius", 0f},
	  {"_rotation_speed", 0f},
	  {"_priority_tag", 1},
	  {"_hitpoints", 1260f},
	  {"_scale", 0.98f},
	  {"_sort_id", 10000},
	  {"_projectile_speed", 45f},
	  {"_costs", new RewardData(new Hashtable {
	    {"create", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -7000000)
	      })
	    })},
	    {"cancel", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 3500000)
	      })
	    })}
	  })},
	  {"_item_category", "buildings"},
	  {"_primary_damage_multiplier", 1f},
	  {"_tag", "turret2"},
	  {"_race", "human"},
	  {"_width", 2},
	  {"_height", 2},
	  {"_preview_scale", 2f},
	  {"_produce", "HumanArtileryTurretLevel6"},
	  {"_target_hit_effect", "Prefubs/Misc/Particles/ArtilleryHit"},
	  {"_stage_length", 604800},
	  {"_level", 5},
	  {"_require_hg_level", 9},
	  {"_priorities", new int[] {-1}},
	  {"_item_name", "HumanArtileryTurretLevel5"}
	};
	
	public static Baseclass _base_class = new Baseclass(typeof(HumanArtileryTurretLevel5), _data);
	


  public override Baseclass base_class { get { return _base_class; }  }
}
