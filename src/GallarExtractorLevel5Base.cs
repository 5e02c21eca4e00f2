/*
 * Static definition data for extractor level 5: the settings table is built once and combined with
 * the GallarExtractorLevel5 type in a shared Baseclass that base_class returns.
 */
using System.Collections;
public class GallarExtractorLevel5Base:GallarExtractorControlerBase
{
/// <summary>
/// Create holds -7200 money and 25 exp, and cancel gives back 3600, which is half of that. Capacity
/// 24000 over an output of 2400 per hour is 10 hours, up from 3 at level 4. _produce names
/// GallarExtractorLevel6, and _require_hg_level stays at 3.
/// </summary>
private static Hashtable _data = new Hashtable {
  {"_id",147},
  {"_name","n_human_extractor"},
  {"_description","d_human_extractor"},
  {"_editor_category","buildings"},
  {"_super_class","GallarExtractorControlerBase"},
  {"_is_road",false},
  {"_prefab_path","Prefubs/Buildings/Gallar/extractorGallar"},
  {"_shop_department","buildings"},
  {"_shop_icon","GallarExtractorControlerBase"},
  {"_shoppable",false},
  {"_move",true},
  {"_fake",false},
  {"_object_height",9f},
  {"_armor",1f},
  {"_damage",0f},
  {"_range",0f},
  {"_speed",0f},
  {"_attack_rate",0f},
  {"_attack_aoe",0f},
  {"_agr_radius",0f},
  {"_rotation_speed",0f},
  {"_priority_tag",5},
  {"_hitpoints",650f},
  {"_scale",1f},
  {"_sort_id",10000},
  {"_projectile_speed",25f},
  {"_costs",new RewardData(new Hashtable {
      {"create",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-7200,0,0),
          new RewardItem("exp",25,0,0)
          )
      })},
      {"pick",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",1,0,0)
          )
      })},
      {"cancel",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",3600,0,0)
          )
      })}
      })},
  {"_item_category","buildings"},
  {"_primary_damage_multiplier",1f},
  {"_tag","extractor"},
  {"_race","human"},
  {"_width",2},
  {"_height",2},
  {"_preview_scale",1f},
  {"_produce","GallarExtractorLevel6"},
  {"_level",5},
  {"_capacity",24000},
  {"_output_per_hour",2400},
  {"_stage_length",18000},
  {"_require_hg_level",3},
  {"_item_name","GallarExtractorLevel5"}
};
/// <summary>
/// Built once from _data, which must stay declared above this field because of textual
/// static-initializer order.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(GallarExtractorLevel5), _data);
    override public Baseclass base_class {
      get{
        return _base_class;
        }
    }
}
