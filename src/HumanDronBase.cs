/*
 * Sets up the human drone unit's settings. A static constructor fills one Hashtable and wraps it
 * with typeof(HumanDron) in a Baseclass, and base_class returns that shared object to every
 * instance. Unlike the building tables, this unit table stores armor, damage and hitpoints as
 * float arrays, adds growth factors and physics sizes, and has no _produce key.
 */
using System.Collections;

public class HumanDronBase : DronBase
{

    private static Hashtable _data;
	public static Baseclass _base_class;
  public override Baseclass base_class {
    get {
      return _base_class;     
    }
  }
    static HumanDronBase() {
        
        Hashtable data = new Hashtable();
        data.Add("_id", 1031);
        data.Add("_name", "human_dron");
        data.Add("_description", "item_default_desc");
        data.Add("_editor_category", "units");
        data.Add("_super_class", "DronBase");
        data.Add("_is_road", false);
        data.Add("_prefab_path", "Prefubs/Units/Human/dron");
        data.Add("_shop_department", "units");
        data.Add("_shoppable", false);
        data.Add("_move", true);
        data.Add("_fake", false);
        data.Add("_object_height", (float) 5);
        // These three stats are one-element float[] values, not boxed floats, so a reader casting
        // them to float would get an InvalidCastException.
        data.Add("_armor", new float[]{10});
        data.Add("_damage", new float[]{10});
        data.Add("_range", (float) 18);
        data.Add("_speed", (float) 7);
        // The double 0.5 is cast so the stored object is a float, matching the other numeric keys.
        data.Add("_attack_rate", (float) 0.5);
        data.Add("_attack_aoe", (float) 0);
        data.Add("_agr_radius", (float) 0);
        data.Add("_rotation_speed", (float) 1);
        data.Add("_priority_tag", 3);
        data.Add("_hitpoints", new float[]{600});
        data.Add("_scale", (float) 1);
        data.Add("_sort_id", 10000);
        data.Add("_projectile_speed", (float) 25);
        // Create takes 1 money and grants 10 exp in a single roll. Sell returns 1 money.
        data.Add("_costs", new RewardData(new Hashtable {
    {"create", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", -1),
        new RewardItem("exp", 10)
      })     
    })},
    {"sell", new RewardAction(new RewardRoll[] {
      new RewardRoll(0, new RewardItem[] {
        new RewardItem("money", 1)
      })     
    })} 
  }));
        data.Add("_item_category", "units");
        data.Add("_race", "human");
        data.Add("_primary_damage_multiplier", (float) 1);
        data.Add("_physics_size", (float) 2);
        data.Add("_selection_size", (float) 0);
        data.Add("_size", 2);
        data.Add("_can_to_be_defender", true);
        data.Add("_preview_scale", (float) 1);
        data.Add("_damage_bonus", (float) 0);
        // The same factor, 1.04, is stored for damage, armor and hitpoints growth.
        data.Add("_damage_grow", (float) 1.04);
        data.Add("_armor_grow", (float) 1.04);
        data.Add("_hitpoints_grow", (float) 1.04);
        data.Add("_shadow_size", (float) 3);
        data.Add("_ai_attack_reaction", false);
        data.Add("_support", false);
		data.Add("_priorities", new int[]{ -1 });
        data.Add("_stage_length", 600);
        data.Add("_item_name", "HumanDron");
		_data = data;
        _base_class = new Baseclass(typeof(HumanDron), _data);
    }
}
