/*
 * Static definition data for a healer unit: a hashtable of named settings, some of them per-level
 * arrays, is built once and combined with the GallarCleric type in a shared Baseclass that
 * base_class returns.
 */
using System.Collections;
public class GallarClericBase:HealerUnitBase
{
/// <summary>
/// Armor, damage and hitpoints each hold four per-level entries. Damage runs 32, 37, 50, 64, so the
/// top entry is twice the first, and hitpoints run from 300 to 725. The _grow factors are single
/// 1.04 multipliers. The costs table pairs create_0 to create_5 with cancel_0 to cancel_5. Each
/// cancel amount is its create amount with the sign flipped, so create_2 at -60 and cancel_2 at 60
/// sum to zero.
/// </summary>
private static Hashtable _data = new Hashtable {
  {"_id",11},
  {"_name","gallar_cleric"},
  {"_description","item_default_desc"},
  {"_editor_category","units"},
  {"_super_class","HealerUnitBase"},
  {"_is_road",false},
  {"_prefab_path","Prefubs/Units/Gallar/gallar_shaman"},
  {"_shop_department","units"},
  {"_shop_icon","HumanHealer"},
  {"_shoppable",true},
  {"_move",true},
  {"_fake",false},
  {"_object_height",6f},
  {"_armor",new float[]{50f,50f,50f,50f}},
  {"_damage",new float[]{32f,37f,50f,64f}},
  {"_range",25f},
  {"_speed",7f},
  {"_attack_rate",2f},
  {"_attack_aoe",0f},
  {"_agr_radius",35f},
  {"_rotation_speed",7f},
  {"_priority_tag",3},
  {"_hitpoints",new float[]{300f,360f,500f,725f}},
  {"_scale",1f},
  {"_sort_id",4},
  {"_projectile_speed",25f},
  {"_costs",new RewardData(new Hashtable {
      {"create_0",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-25,0,0)
          )
      })},
      {"create_1",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-40,0,0)
          )
      })},
      {"create_2",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-60,0,0)
          )
      })},
      {"create_3",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-80,0,0)
          )
      })},
      {"create_4",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-100,0,0)
          )
      })},
      {"create_5",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",-150,0,0)
          )
      })},
      {"cancel_0",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",25,0,0)
          )
      })},
      {"cancel_1",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",40,0,0)
          )
      })},
      {"cancel_2",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",60,0,0)
          )
      })},
      {"cancel_3",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",80,0,0)
          )
      })},
      {"cancel_4",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",100,0,0)
          )
      })},
      {"cancel_5",new RewardAction(new RewardRoll[]{
        new RewardRoll(0,
          new RewardItem("money",150,0,0)
          )
      })}
      })},
  {"_item_category","units"},
  {"_race","gallar"},
  {"_primary_damage_multiplier",1f},
  {"_physics_size",2f},
  {"_selection_size",0f},
  {"_size",5},
  {"_upgrade",10102},
  {"_can_to_be_defender",true},
  {"_preview_scale",3f},
  {"_damage_bonus",0f},
  {"_damage_grow",1.04f},
  {"_armor_grow",1.04f},
  {"_hitpoints_grow",1.04f},
  {"_shadow_size",3f},
  {"_ai_attack_reaction",true},
  {"_support",false},
  {"_priorities",new int[]{-1}},
  {"_stage_length",30},
  {"_tag","unit4"},
  {"_item_name","GallarCleric"}
};
/// <summary>
/// Built once, when the class is first used. _data must stay declared above this field because
/// static initializers run top to bottom, and reordering them would pass null here.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(GallarCleric), _data);
    /// <summary>
    /// Returns the one shared Baseclass rather than building a new one, so every object reached
    /// through this override sees the same definition.
    /// </summary>
    override public Baseclass base_class {
      get{
        return _base_class;
        }
    }
}
