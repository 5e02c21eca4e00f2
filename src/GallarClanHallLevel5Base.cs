/*
 * Static definition data for the level-5 clan hall: one hashtable of named settings is built once
 * and paired with the GallarClanHallLevel5 type in a shared Baseclass, which the base_class
 * property returns.
 */
using System.Collections;
public class GallarClanHallLevel5Base:UpgradesLaboratoryBase
{
/// <summary>
/// Values here are single scalars, such as hitpoints 2500 and armor 1, not per-level arrays. The
/// costs table has only a "create" entry, with a money amount of -8100000 and no cancel entry.
/// </summary>
private static Hashtable _data = new Hashtable {
  {"_id",218},
  {"_name","n_gallar_clan"},
  {"_description","d_gallar_clan"},
  {"_editor_category","buildings"},
  {"_super_class","UpgradesLaboratoryBase"},
  {"_is_road",false},
  {"_prefab_path","Prefubs/Buildings/Gallar/gallar_clan_hall"},
  {"_shop_department","buildings"},
  {"_shop_icon","GallarCamp"},
  {"_shoppable",false},
  {"_move",true},
  {"_fake",false},
  {"_object_height",14f},
  {"_armor",1f},
  {"_damage",0f},
  {"_range",0f},
  {"_speed",0f},
  {"_attack_rate",0f},
  {"_attack_aoe",0f},
  {"_agr_radius",0f},
  {"_rotation_speed",0f},
  {"_priority_tag",0},
  {"_hitpoints",2500f},
  {"_scale",1f},
  {"_sort_id",10000},
  {"_projectile_speed",25f},
  {"_costs",new RewardData(new Hashtable {
      {"create",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-8100000,0,0)
          )
      })}
      })},
  {"_item_category","buildings"},
  {"_primary_damage_multiplier",1f},
  {"_tag","clan_hall"},
  {"_race","human"},
  {"_width",3},
  {"_height",3},
  {"_preview_scale",.9f},
  {"_stage_length",345600},
  {"_require_hg_level",10},
  {"_capacity",30},
  {"_level",5},
  {"_item_name","GallarClanHallLevel5"}
};
/// <summary>
/// Static field initializers run in textual order, so _data must stay declared above this line or
/// the Baseclass would be built with null.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(GallarClanHallLevel5), _data);
    override public Baseclass base_class {
      get{
        return _base_class;
        }
    }
}
