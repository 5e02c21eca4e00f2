/// <summary>
/// Builds the level-10 wall's fixed property table and wraps it with the HumanWallLevel10 type in a
/// Baseclass that is shared by all instances through base_class. It follows the level-1 and level-2
/// wall layout with higher hitpoints and cost, and it has no _produce key. The static constructor
/// runs once and finishes the table before it creates _base_class.
/// </summary>
public class HumanWallLevel10Base : WallBase {
	private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    public override Baseclass base_class { get{return _base_class;} }
    
	static HumanWallLevel10Base () {
		System.Collections.Hashtable props = new System.Collections.Hashtable ();
		// Any duplicate key in these Adds throws and leaves the type unusable.
		props.Add ("_id", 64);
		props.Add ("_name", "n_human_wall");
		props.Add ("_description", "d_human_wall");
		props.Add ("_editor_category", "buildings");
		props.Add ("_super_class", "WallBase");
		props.Add ("_is_road", false);
		props.Add ("_prefab_path", "Prefubs/Buildings/Human/human_wall");
		props.Add ("_shop_department", "defence");
		props.Add ("_shop_icon", "{0}/images/icons/HumanWall.png");
		props.Add ("_shoppable", false);
		props.Add ("_move", true);
		props.Add ("_fake", false);
		props.Add ("_object_height", 5.5f);
		props.Add ("_armor", 0f);
		props.Add ("_damage", 0f);
		props.Add ("_range", 1f);
		props.Add ("_speed", 0f);
		props.Add ("_attack_rate", 0f);
		props.Add ("_attack_aoe", 0f);
		props.Add ("_agr_radius", 0f);
		props.Add ("_rotation_speed", 0f);
		props.Add ("_priority_tag", 2);
		// 5500 here, compared with 300 at level 1 and 500 at level 2.
		props.Add ("_hitpoints", 5500f);
		props.Add ("_scale", 1f);
		props.Add ("_sort_id", 7);
		props.Add ("_projectile_speed", 25f);
		// The only cost entry is create, at 3000000 money, which is 15000 times the 200 that level
		// 1 charges.
		props.Add ("_costs", new RewardData (new System.Collections.Hashtable () {
			{
				"create",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -3000000, 0, 0)})})
			}
		}));
		props.Add ("_item_category", "buildings");
		props.Add ("_primary_damage_multiplier", 1f);
		props.Add ("_tag", "wall");
		props.Add ("_race", "human");
		props.Add ("_width", 1);
		props.Add ("_height", 1);
		props.Add ("_preview_prefab_path", "Prefubs/Buildings/Human/wall_preview");
		props.Add ("_preview_scale", 1.5f);
		// Zero, the same as every wall level shown.
		props.Add ("_stage_length", 0);
		// Equal to _level, keeping the same pairing as the lower wall levels.
		props.Add ("_require_hg_level", 10);
		props.Add ("_level", 10);
		// This table has no _produce entry, so any lookup of that key on this item finds nothing.
		props.Add ("_item_name", "HumanWallLevel10");
		_data = props;
		_base_class = new Baseclass (typeof(HumanWallLevel10), _data);
	}
}
