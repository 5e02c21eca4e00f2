/*
 * Keeps the level-6 human headquarters definition in a static key-value table. A Baseclass built
 * from it and the HumanHgLevel6 type is exposed through base_class.
 */
using System.Collections;

using Com.Rank.Client.Base;

public class HumanHgLevel6Base : HeadquarterBase
{

	/// <summary>
	/// The new modifier hides HeadquarterBase's _data. Create takes money -2000000 and level -32,
	/// and cancel refunds 1000000, half that money. _hitpoints is 5500, and _stage_length 345600
	/// doubles level 5's 172800. turret7 appears with count 1, and _produce names HumanHgLevel7.
	/// </summary>
	private new static Hashtable _data = new Hashtable {{"_id",22},{"_name",
		"n_human_hq"},{"_description","d_human_hq"},{"_editor_category","buildings"},{"_super_class",
		"HeadquarterBase"},{"_is_road",false},{"_prefab_path",
		"Prefubs/Buildings/Human/hq/6"},{"_shop_department","resource"},{"_shop_icon",
		"{0}/images/icons/HumanHQ6.png"},{"_shoppable",false},{"_move",true},{"_fake",
		false},{"_object_height",12f},{"_armor",0f},{"_damage",
		0f},{"_range",1f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius"
		,0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",5500f},{"_scale",
		1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData(new Hashtable {{"create",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",-2000000), new RewardItem("level",-32)})})},{"cancel",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",1000000)})})}})},{"_item_category",
		"buildings"},{"_primary_damage_multiplier",1f},{"_tag","hg"},{"_race",
		"human"},{"_width",4},{"_height",4},{"_item_name",
		"HumanHgLevel6"},{"_level",6},{"_produce","HumanHgLevel7"},{"_capacity",
		2000},{"_preview_scale",0.8f},{"_limitations",new Hashtable {{"altar",1},{"extractor",6},{"storage",2},{"stash",1},{"wall",130},{"turret1",2},{"turret2",2},{"turret3",2},{"turret4",0},{"turret5",2},{"turret6",2},{"turret7",1},{"turret8",0},{"trap1",2},{"trap2",3},{"trap3",2},{"clan_hall",1},{"camp",3},{"barraks",3},{"flag",10},{"factory",1},{"lab",1}}},{"_stage_length",
		345600}};

	/// <summary>
	/// Declared after _data so that textual static initialization order has the table ready;
	/// declared earlier, it would read null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanHgLevel6), _data);

	/// <summary>
	/// Returns the shared static Baseclass rather than building a new one per instance.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
