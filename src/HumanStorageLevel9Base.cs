/// <summary>
/// Builds the level-9 storage building's property table once, in the static constructor, and pairs
/// it with the HumanStorageLevel9 type in a shared Baseclass that base_class returns. The keys
/// match the level-8 table, and the level-8 table's _produce names this item. Every value is fixed
/// when the type initialises, and instances only read it through base_class.
/// </summary>
public class HumanStorageLevel9Base : HumanStorageControllerBase {
	private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    public override Baseclass base_class { get{return _base_class;} }
    
	static HumanStorageLevel9Base () {
		System.Collections.Hashtable props = new System.Collections.Hashtable ();
		// A duplicate key in any of these Adds throws, and that aborts type initialisation.
		props.Add ("_id", 47);
		props.Add ("_name", "n_human_storage");
		props.Add ("_description", "d_human_storage");
		props.Add ("_editor_category", "buildings");
		props.Add ("_super_class", "HumanStorageControllerBase");
		props.Add ("_is_road", false);
		props.Add ("_prefab_path", "Prefubs/Buildings/Human/storage/9");
		props.Add ("_shop_department", "buildings");
		props.Add ("_shop_icon", "{0}/images/icons/HumanStorage.png");
		props.Add ("_shoppable", false);
		props.Add ("_move", true);
		props.Add ("_fake", false);
		props.Add ("_object_height", 10f);
		props.Add ("_armor", 1f);
		props.Add ("_damage", 0f);
		props.Add ("_range", 0f);
		props.Add ("_speed", 0f);
		props.Add ("_attack_rate", 0f);
		props.Add ("_attack_aoe", 0f);
		props.Add ("_agr_radius", 0f);
		props.Add ("_rotation_speed", 0f);
		props.Add ("_priority_tag", 5);
		props.Add ("_hitpoints", 4500f);
		props.Add ("_scale", 0.85f);
		props.Add ("_sort_id", 10000);
		props.Add ("_projectile_speed", 25f);
		// Create charges 150000 money and cancel returns 75000, which is half, the same ratio as
		// level 8 (80000 and 40000). The upgrade max_money amount rises from 375000 at level 8 to
		// 725000 here.
		props.Add ("_costs", new RewardData (new System.Collections.Hashtable () {
			{
				"create",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -150000, 0, 0)})})
			},{
				"upgrade",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("max_money", 725000, 0, 0)})})
			},{
				"cancel",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 75000, 0, 0)})})
			}
		}));
		props.Add ("_item_category", "buildings");
		props.Add ("_primary_damage_multiplier", 1f);
		props.Add ("_tag", "storage");
		props.Add ("_race", "human");
		props.Add ("_width", 2);
		props.Add ("_height", 2);
		props.Add ("_preview_scale", 1.3f);
		// Links onward by item name, in the same way that level 8's _produce names this table's
		// _item_name.
		props.Add ("_produce", "HumanStorageLevel10");
		props.Add ("_stage_length", 43200);
		// Up from 625000 at level 8. _require_hg_level also rises by one, from 4 to 5.
		props.Add ("_capacity", 1350000);
		props.Add ("_level", 9);
		props.Add ("_require_hg_level", 5);
		props.Add ("_item_name", "HumanStorageLevel9");
		_data = props;
		_base_class = new Baseclass (typeof(HumanStorageLevel9), _data);
	}
}
