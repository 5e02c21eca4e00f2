/*
 * Stores the level-7 human headquarters settings as a static table. These are handed to a
 * Baseclass tied to the HumanHgLevel7 type, which base_class returns.
 */
using System.Collections;

using Com.Rank.Client.Base;

public class HumanHgLevel7Base : HeadquarterBase
{

	/// <summary>
	/// Hides the inherited _data via the new modifier. The create cost is money -3000000 and level
	/// -45, and cancel gives back 1500000, half the money. _hitpoints is 6500, and _stage_length
	/// 518400 equals 6 times 86400. turret8 first gets count 1, and _produce names HumanHgLevel8.
	/// </summary>
	private new static Hashtable _data = new Hashtable {{"_id",23},{"_name",
		"n_human_hq"},{"_description","d_human_hq"},{"_editor_category","buildings"},{"_super_class",
		"HeadquarterBase"},{"_is_road",false},{"_prefab_path",
		"Prefubs/Buildings/Human/hq/7"},{"_shop_department","resource"},{"_shop_icon",
		"{0}/images/icons/HumanHQ7.png"},{"_shoppable",false},{"_move",true},{"_fake",
		false},{"_object_height",12f},{"_armor",0f},{"_damage",
		0f},{"_range",1f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius"
		,0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",6500f},{"_scale",
		1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData(new Hashtable {{"create",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",-3000000), new RewardItem("level",-45)})})},{"cancel",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",1500000)})})}})},{"_item_category",
		"buildings"},{"_primary_damage_multiplier",1f},{"_tag","hg"},{"_race",
		"human"},{"_width",4},{"_height",4},{"_item_name",
		"HumanHgLevel7"},{"_level",7},{"_produce","HumanHgLevel8"},{"_capacity",
		2000},{"_preview_scale",0.8f},{"_limitations",new Hashtable {{"altar",1},{"extractor",6},{"storage",3},{"stash",1},{"wall",155},{"turret1",3},{"turret2",2},{"turret3",3},{"turret4",0},{"turret5",3},{"turret6",2},{"turret7",2},{"turret8",1},{"trap1",3},{"trap2",3},{"trap3",3},{"clan_hall",1},{"camp",4},{"barraks",4},{"flag",10},{"factory",1},{"lab",1}}},{"_stage_length",
		518400}};

	/// <summary>
	/// This relies on _data being declared above it: static fields initialize in textual order, so
	/// the table is filled before it is passed here.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanHgLevel7), _data);

	/// <summary>
	/// Every instance returns this same static Baseclass.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
