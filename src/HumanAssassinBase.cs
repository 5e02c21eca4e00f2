/*
 * Describes the HumanAssassin melee unit as a static settings table bound to its type through one
 * Baseclass. Armor, damage and hitpoints are five-element float arrays. The costs hold five
 * matching pairs of keys, create_0 to create_4 and cancel_0 to cancel_4. Each cancel pays back the
 * full create amount, for example 7500 money for index 0 and 15000 for index 4.
 */
using System.Collections;

public class HumanAssassinBase : MeleeUnitBase {
	
	
	/// <summary>
	/// Damage climbs 18, 21, 24, 29, 32 across its five entries, while armor holds 30 in every
	/// slot. Unlike the building tables, _shop_icon is a bare name with no {0} format item. _skills
	/// is a nested Hashtable that maps each skill name to a boxed int: Kamikaze 2, PainCollector 3
	/// and Teleport 4.
	/// </summary>
	private static Hashtable _data = new Hashtable {
	  {"_id", 259},
	  {"_name", "human_assassin"},
	  {"_description", "item_default_desc"},
	  {"_editor_category", "units"},
	  {"_super_class", "MeleeUnitBase"},
	  {"_is_road", false},
	  {"_prefab_path", "Prefubs/Units/Human/human_killer"},
	  {"_shop_department", "units"},
	  {"_shop_icon", "HumanAssassin"},
	  {"_shoppable", true},
	  {"_move", true},
	  {"_fake", false},
	  {"_object_height", 7f},
	  {"_armor", new float[] {30f, 30f, 30f, 30f, 30f}},
	  {"_damage", new float[] {18f, 21f, 24f, 29f, 32f}},
	  {"_range", 5f},
	  {"_speed", 13f},
	  {"_attack_rate", 1.66f},
	  {"_attack_aoe", 0f},
	  {"_agr_radius", 35f},
	  {"_rotation_speed", 7f},
	  {"_priority_tag", 3},
	  {"_hitpoints", new float[] {230f, 280f, 380f, 465f, 600f}},
	  {"_scale", 1f},
	  {"_sort_id", 7},
	  {"_projectile_speed", 25f},
	  {"_costs", new RewardData(new Hashtable {
	    {"create_0", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -7500)
	      })
	    })},
	    {"create_1", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -9000)
	      })
	    })},
	    {"create_2", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -10000)
	      })
	    })},
	    {"create_3", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -12000)
	      })
	    })},
	    {"create_4", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", -15000)
	      })
	    })},
	    {"cancel_0", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 7500)
	      })
	    })},
	    {"cancel_1", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 9000)
	      })
	    })},
	    {"cancel_2", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 10000)
	      })
	    })},
	    {"cancel_3", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 12000)
	      })
	    })},
	    {"cancel_4", new RewardAction(new RewardRoll[] {
	      new RewardRoll(0, new RewardItem[] {
	        new RewardItem("money", 15000)
	      })
	    })}
	  })},
	  {"_item_category", "units"},
	  {"_race", "human"},
	  {"_primary_damage_multiplier", 10f},
	  {"_physics_size", 2f},
	  {"_selection_size", 6f},
	  {"_size", 10},
	  {"_upgrade", 10008},
	  {"_can_to_be_defender", false},
	  {"_preview_scale", 3f},
	  {"_damage_bonus", 0f},
	  {"_damage_grow", 1.04f},
	  {"_armor_grow", 1.04f},
	  {"_hitpoints_grow", 1.04f},
	  {"_shadow_size", 3f},
	  {"_ai_attack_reaction", false},
	  {"_support", false},
	  {"_priorities", new int[] {3, -1}},
	  {"_attack_icon", "icon_fist"},
	  {"_stage_length", 300},
	  {"_skills", new Hashtable {
	    {"Kamikaze", 2},
	    {"PainCollector", 3},
	    {"Teleport", 4}
	  }},
	  {"_tag", "unit9"},
	  {"_item_name", "HumanAssassin"}
	};
	
	/// <summary>
	/// Binds the type HumanAssassin, not this base class, to the table. _data must stay declared
	/// above this field, because static fields initialize from top to bottom.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanAssassin), _data);
	


  public override Baseclass base_class { get { return _base_class; }  }
}
