/*
 * Defines the final distorsion trap level. The static constructor builds its settings Hashtable
 * once and wraps it with typeof(HumanDistorsionTrapLevel5) in a Baseclass that base_class returns
 * to every instance. Its table has no _produce key, so it ends the chain that starts at
 * HumanDistorsionTrapBase. It moves to the trap_distor/3 prefab and raises damage to 160.
 */
using System.Collections;
using UnityEngine;

public class HumanDistorsionTrapLevel5Base : HumanDistorsionTrapControllerBase
{

    private static Hashtable _data;
	public static Baseclass _base_class;
  public override Baseclass base_class {
    get {
      return _base_class;     
    }
  }
    static HumanDistorsionTrapLevel5Base() {
        
        Hashtable data = new Hashtable();
        data.Add("_id", 323);
        data.Add("_name", "n_human_trap_distorsion");
        data.Add("_description", "d_human_trap_distorsion");
        data.Add("_editor_category", "buildings");
        data.Add("_super_class", "HumanDistorsionTrapControllerBase");
        data.Add("_is_road", false);
        data.Add("_prefab_path", "Prefubs/Buildings/Human/trap_distor/3");
        data.Add("_shop_department", "defence");
        data.Add("_shop_icon", "{0}/images/icons/HumanDistorsionTrap.png");
        data.Add("_shoppable", false);
        data.Add("_move", true);
        data.Add("_fake", true);
        data.Add("_object_height", 5.5f);
        data.Add("_armor", (float) 1);
        data.Add("_damage", (float) 160);
        data.Add("_range", (float) 7);
        data.Add("_speed", (float) 0);
        data.Add("_attack_rate", (float) 1);
        data.Add("_attack_aoe", (float) 14);
        data.Add("_agr_radius", (float) 0);
        data.Add("_rotation_speed", (float) 0);
        data.Add("_priority_tag", 1);
        data.Add("_hitpoints", (float) 800);
        data.Add("_scale", (float) 1);
        data.Add("_sort_id", 9);
        data.Add("_projectile_speed", (float) 0);
        // Create subtracts 2500000 and cancel returns 1250000, again half. Charge is the highest
        // of the five levels at 20000.
        data.Add("_costs", new RewardData(new Hashtable {
    {"create", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", -2500000)
      })     
    })},
    {"cancel", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", 1250000)
      })     
    })},
    {"charge", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", -20000)
      })     
    })} 
  }));
        data.Add("_item_category", "buildings");
        data.Add("_primary_damage_multiplier", (float) 1);
        data.Add("_tag", "trap3");
        data.Add("_race", "human");
        data.Add("_width", 1);
        data.Add("_height", 1);
        data.Add("_required_hq_level", 4);
        data.Add("_use_effect_path", "Prefubs/Misc/Particles/large_explosion");
        data.Add("_preview_scale", 1.5f);
        data.Add("_chargable", true);
        data.Add("_level", 5);
        // 604800, the largest stage length in the trap chain, up from 432000 at level 4.
        data.Add("_stage_length", 604800);
        // 10 here, and the sequence across the five levels is 4, 6, 8, 9, 10.
        data.Add("_require_hg_level", 10);
        // Unlike levels 1 to 4, no _produce key is added after this line. Code reading that key
        // for this item gets null, which Hashtable's indexer returns for a missing key.
        data.Add("_capacity", 1);
		data.Add("_priorities", new int[]{ -1 });
        data.Add("_item_name", "HumanDistorsionTrapLevel5");
		_data = data;
        _base_class = new Baseclass(typeof(HumanDistorsionTrapLevel5), _data);
    }
}
