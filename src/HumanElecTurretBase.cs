/*
 * Holds the level-1 electric turret's settings. Its static constructor builds a Hashtable once and
 * wraps it with typeof(HumanElecTurret) in a Baseclass, which base_class returns to every
 * instance. HumanElecTurretBuildsite's _produce value leads here, and this table names
 * HumanElecTurretLevel2 as its own. It is not shoppable; the buildsite is the shoppable entry.
 */
using System.Collections;
using UnityEngine;

public class HumanElecTurretBase : ElecTurretBase
{

    private static Hashtable _data;
	public static Baseclass _base_class;
  public override Baseclass base_class {
    get {
      return _base_class;     
    }
  }
    static HumanElecTurretBase() {
        
        Hashtable data = new Hashtable();
        data.Add("_id", 283);
        data.Add("_name", "n_human_elec_turret");
        data.Add("_description", "d_human_elec_turret");
        data.Add("_editor_category", "buildings");
        data.Add("_super_class", "ElecTurretBase");
        data.Add("_is_road", false);
        data.Add("_prefab_path", "Prefubs/Buildings/Human/elic/1");
        data.Add("_shop_department", "defence");
        data.Add("_shop_icon", "{0}/images/icons/HumanElecTurret.png");
        data.Add("_shoppable", false);
        data.Add("_move", true);
        data.Add("_fake", false);
        data.Add("_object_height", 5.5f);
        data.Add("_armor", (float) 1);
        data.Add("_damage", (float) 16);
        data.Add("_range", (float) 50);
        data.Add("_speed", (float) 0);
        data.Add("_attack_rate", (float) 1);
        data.Add("_attack_aoe", (float) 0);
        data.Add("_agr_radius", (float) 0);
        data.Add("_rotation_speed", (float) 0);
        data.Add("_priority_tag", 1);
        data.Add("_hitpoints", (float) 620);
        // The double 0.85 is cast to float here, while the buildsite writes 0.85f.
        data.Add("_scale", (float) 0.85);
        data.Add("_sort_id", 10000);
        data.Add("_projectile_speed", (float) 0);
        // Only a cancel entry exists, returning 30000 money, half the buildsite's 60000 create
        // price. No create cost is listed here.
        data.Add("_costs",new RewardData(new Hashtable {
    {"cancel", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", 30000)
      })     
    })} 
  }));
        data.Add("_item_category", "buildings");
        data.Add("_primary_damage_multiplier", (float) 1);
        data.Add("_tag", "turret6");
        data.Add("_race", "human");
        data.Add("_width", 2);
        data.Add("_height", 2);
        data.Add("_preview_scale", 2f);
        data.Add("_produce","HumanElecTurretLevel2");
        data.Add("_level", 1);
        // 21600 here, doubled to 43200 at level 2.
        data.Add("_stage_length", 21600);
        // Unlike the trap tables, these two keys give paths for a hit effect and a muzzle effect.
        data.Add("_target_hit_effect", "Prefubs/Misc/sniper_target_hit");
        data.Add("_muzzle_path", "Prefubs/Projectiles/skat_turret_lightning");
        data.Add("_require_hg_level", 4);
		data.Add("_priorities", new int[]{ -1 });
        data.Add("_item_name", "HumanElecTurret");
		_data = data;
        _base_class = new Baseclass(typeof(HumanElecTurret), _data);
    }
}
