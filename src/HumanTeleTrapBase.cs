/// <summary>
/// Defines the teleport trap's shared property table and pairs it with the HumanTeleTrap type in a
/// Baseclass that every instance returns from base_class. All values are added once in the static
/// constructor. Its cost table has create and charge entries and no upgrade or cancel entry, and it
/// sets _chargable and _fake to true.
/// </summary>
public class HumanTeleTrapBase : HumanTeleTrapControllerBase {
	private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    public override Baseclass base_class { get{return _base_class;} }
    
	static HumanTeleTrapBase () {
		System.Collections.Hashtable props = new System.Collections.Hashtable ();
		// Adding any key twice throws, and that fails type initialisation.
		props.Add ("_id", 329);
		props.Add ("_name", "n_human_trap_teleport");
		props.Add ("_description", "d_human_trap_teleport");
		props.Add ("_editor_category", "buildings");
		props.Add ("_super_class", "HumanTeleTrapControllerBase");
		props.Add ("_is_road", false);
		props.Add ("_prefab_path", "Prefubs/Buildings/Human/trap_teleport/1");
		props.Add ("_shop_department", "defence");
		props.Add ("_shop_icon", "{0}/images/icons/HumanTeleTrap.png");
		props.Add ("_shoppable", true);
		props.Add ("_move", true);
		// True here, while the storage, wall and unit tables in this document set it to false.
		props.Add ("_fake", true);
		props.Add ("_object_height", 5.5f);
		props.Add ("_armor", 1f);
		props.Add ("_damage", 1f);
		props.Add ("_range", 3f);
		props.Add ("_speed", 0f);
		props.Add ("_attack_rate", 1f);
		props.Add ("_attack_aoe", 5f);
		props.Add ("_agr_radius", 0f);
		props.Add ("_rotation_speed", 0f);
		props.Add ("_priority_tag", 1);
		props.Add ("_hitpoints", 800f);
		props.Add ("_scale", 1f);
		props.Add ("_sort_id", 10);
		props.Add ("_projectile_speed", 0f);
		// Create and charge each cost 2000 money. No key is defined for cancel or upgrade.
		props.Add ("_costs", new RewardData (new System.Collections.Hashtable () {
			{
				"create",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -2000, 0, 0)})})
			},{
				"charge",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -2000, 0, 0)})})
			}
		}));
		props.Add ("_item_category", "buildings");
		props.Add ("_primary_damage_multiplier", 1f);
		props.Add ("_tag", "trap2");
		props.Add ("_race", "human");
		props.Add ("_width", 1);
		props.Add ("_height", 1);
		props.Add ("_preview_scale", 3f);
		props.Add ("_chargable", true);
		props.Add ("_level", 1);
		// Zero, as in the wall tables, whereas storage and units use positive values.
		props.Add ("_stage_length", 0);
		props.Add ("_capacity", 1);
		// An integer cap of 15. Its only meaning here is the value stored under this key.
		props.Add ("_units_affected_sum_cap", 15);
		// A single-element array, compared with the two elements the unit tables store.
		props.Add ("_priorities", new int[]{
			-1
		});
		props.Add ("_item_name", "HumanTeleTrap");
		_data = props;
		_base_class = new Baseclass (typeof(HumanTeleTrap), _data);
	}
}
