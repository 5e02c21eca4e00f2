/// <summary>
/// Builds a static table of the HumanWorker settings under string keys. It hands that table,
/// together with the HumanWorker type, to a single Baseclass. The overriding base_class property
/// returns that one object to every instance.
/// </summary>
public class HumanWorkerBase : WorkerBase
{
  /// <summary>
  /// Values are boxed with mixed types. Armor, damage and hitpoints are one-element float arrays,
  /// _size is an int and _scale is a float. A reader must unbox each key as exactly the stored
  /// type, because unboxing an int as float, or a float[] as float, throws InvalidCastException.
  /// The create_0 roll carries -10 money and cancel_0 carries +10, so the two amounts sum to zero.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",131},
    { "_name","human_worker"},
    { "_description","item_default_desc"},
    { "_editor_category","units"},
    { "_super_class","WorkerBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Units/Human/worker_unit"},
    { "_shop_department","units"},
    { "_shop_icon","HumanWorker"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5F},
    { "_armor",new float[]{10F}},
    { "_damage",new float[]{10F}},
    { "_range",18F},
    { "_speed",12F},
    { "_attack_rate",0.5F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",7F},
    { "_priority_tag",3},
    { "_hitpoints",new float[]{600F}},
    { "_scale",1F},
    { "_sort_id",10000},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create_0", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -10, 0, 0)
              })
            })
          },
          { "cancel_0", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", 10, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","units"},
    { "_race","human"},
    { "_primary_damage_multiplier",1F},
    { "_physics_size",2F},
    { "_selection_size",0F},
    { "_size",2},
    { "_can_to_be_defender",true},
    { "_preview_scale",1F},
    { "_damage_bonus",0F},
    { "_damage_grow",1.04F},
    { "_armor_grow",1.04F},
    { "_hitpoints_grow",1.04F},
    { "_shadow_size",3F},
    { "_ai_attack_reaction",false},
    { "_support",false},
    { "_priorities",new int[]{-1}},
    { "_stage_length",600},
    { "_item_name","HumanWorker"}
  };
  /// <summary>
  /// Static field initializers run in textual order, so _data is already built when it is passed
  /// here. Moving this field above the table would pass null.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWorker), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
