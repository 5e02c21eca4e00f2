/*
 * Holds the fixed settings of a level 1 Gallar laboratory building, bound to the GallarLab type in
 * a static Baseclass that base_class returns.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;

public class GallarLabBase : UpgradesLaboratoryBase
{


    /// <summary>
    /// _costs defines only a "cancel" action, which refunds 47500, and no "create" action.
    /// _require_hg_level is 4, and _produce leads to GallarLabLevel2. _units_produce lists eight
    /// unit item names, including GallarIceMage. Values stay boxed as written.
    /// </summary>
    private static Hashtable _data = new Hashtable{{"_id",239},
				{"_name","n_gallar_lab"},
				{"_description","d_gallar_lab"},
				{"_editor_category","buildings"},
				{"_super_class","UpgradesLaboratoryBase"},
				{"_is_road",false},
				{"_prefab_path","Prefubs/Buildings/Gallar/gallar_lab"},
				{"_shop_department","buildings"},
				{"_shop_icon","GallarLab"},
				{"_shoppable",false},
				{"_move",true},
				{"_fake",false},
				{"_object_height",17.5f},
				{"_armor",1.0f},
				{"_damage",0.0f},
				{"_range",0.0f},
				{"_speed",0.0f},
				{"_attack_rate",0.0f},
				{"_attack_aoe",0.0f},
				{"_agr_radius",0.0f},
				{"_rotation_speed",0.0f},
				{"_priority_tag",0},
				{"_hitpoints",250.0f},
				{"_scale",1.0f},
				{"_sort_id",10000},
				{"_projectile_speed",25.0f},
				{"_costs",new RewardData(new Hashtable {				{"cancel",new RewardAction(new RewardRoll((short)0, new RewardItem("money",47500, 0, 0)))}})},
				{"_item_category","buildings"},
				{"_primary_damage_multiplier",1.0f},
				{"_tag","lab"},
				{"_race","human"},
				{"_width",4},
				{"_height",4},
				{"_preview_scale",0.8f},
				{"_produce","GallarLabLevel2"},
				{"_stage_length",2700},
				{"_require_hg_level",4},
				{"_level",1},
				{"_units_produce",new string[] {"GallarBerserker","GallarWitch","GallarServant","GallarCleric","GallarOppressor","GallarIceMage","GallarGolem","GallarAvatar"}},
				{"_item_name","GallarLab"}};
    /// <summary>
    /// Static fields initialize in textual order, so _data must stay declared above this field.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarLab), _data);
    /// <summary>
    /// Every instance returns this same static Baseclass.
    /// </summary>
    public override Baseclass base_class { get { return _base_class; } }


}
