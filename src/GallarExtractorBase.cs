/*
 * Static definition data for extractor level 1: its settings table is built once and wrapped with
 * the GallarExtractor type in a shared Baseclass returned by base_class.
 */
using System.Collections;
public class GallarExtractorBase:GallarExtractorControlerBase
{
/// <summary>
/// There is no create cost here. The cancel amount of 175 is half of the -350 create cost on
/// GallarExtractorBuildsite, whose _produce names this item. Capacity 1200 over an output of 450
/// per hour is about 2.67 hours of output, and _produce points on to GallarExtractorLevel2.
/// </summary>
private static Hashtable _data = new Hashtable {
  {"_id",143},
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
  {"_hitpoints",450f},
  {"_scale",1f},
  {"_sort_id",10000},
  {"_projectile_speed",25f},
  {"_costs",new RewardData(new Hashtable {
      {"pick",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",1,0,0)
          )
      })},
      {"cancel",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",175,0,0)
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
  {"_produce","GallarExtractorLevel2"},
  {"_level",1},
  {"_capacity",1200},
  {"_output_per_hour",450},
  {"_stage_length",120},
  {"_item_name","GallarExtractor"}
};
/// <summary>
/// _data is declared first, so it is already set when this initializer runs.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(GallarExtractor), _data);
    override public Baseclass base_class {
      get{
        return _base_class;
        }
    }
}
