/*
 * Static definition data for the shoppable extractor build site at level 0: one settings table is
 * built once and paired with the GallarExtractorBuildsite type in a shared Baseclass returned by
 * base_class.
 */
using System.Collections;
public class GallarExtractorBuildsiteBase:BuildingBase
{
/// <summary>
/// Its single create roll holds both -350 money and +25 exp, and _produce names GallarExtractor,
/// the level-1 extractor. Unlike the upgraded levels, _shop_icon holds a path template with a {0}
/// placeholder.
/// </summary>
private static Hashtable _data = new Hashtable {
  {"_id",142},
  {"_name","n_human_extractor"},
  {"_description","d_human_extractor"},
  {"_editor_category","buildings"},
  {"_super_class","BuildingBase"},
  {"_is_road",false},
  {"_prefab_path","Prefubs/Buildings/Gallar/extractorGallar"},
  {"_shop_department","resource"},
  {"_shop_icon","{0}/images/icons/HumanExtractor.png"},
  {"_shoppable",true},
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
  {"_priority_tag",4},
  {"_hitpoints",450f},
  {"_scale",1f},
  {"_sort_id",10000},
  {"_projectile_speed",25f},
  {"_costs",new RewardData(new Hashtable {
      {"create",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-350,0,0),
          new RewardItem("exp",25,0,0)
          )
      })}
      })},
  {"_item_category","buildings"},
  {"_primary_damage_multiplier",1f},
  {"_tag","extractor"},
  {"_race","gallar"},
  {"_width",2},
  {"_height",2},
  {"_preview_scale",1f},
  {"_level",0},
  {"_produce","GallarExtractor"},
  {"_item_name","GallarExtractorBuildsite"}
};
public static Baseclass _base_class = new Baseclass(typeof(GallarExtractorBuildsite), _data);
    override public Baseclass base_class {
      get{
        return _base_class;
        }
    }
}
