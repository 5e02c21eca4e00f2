/*
 * Holds the fixed settings of the level-3 human headquarters in one static key-value table. It
 * exposes them through a Baseclass built from that table and the HumanHgLevel3 type.
 */
using System.Collections;

using Com.Rank.Client.Base;

public class HumanHgLevel3Base : HeadquarterBase
{

	/// <summary>
	/// The new modifier hides the _data field inherited from HeadquarterBase. Under _costs, create
	/// takes money -10000 and level -7, while cancel returns money 5000, half the create money.
	/// _produce names HumanHgLevel4 as the next step, and _limitations holds per-key counts such as
	/// wall 50.
	/// </summary>
	private new static Hashtable _data = new Hashtable {{"_id",19},{"_name",
		"n_human_hq"},{"_description","d_human_hq"},{"_editor_category","buildings"},{"_super_class",
		"HeadquarterBase"},{"_is_road",false},{"_prefab_path",
		"Prefubs/Buildings/Human/hq/4"},{"_shop_department","resource"},{"_shop_icon",
		"{0}/images/icons/HumanHQ1.png"},{"_shoppable",false},{"_move",true},{"_fake",
		false},{"_object_height",12f},{"_armor",0f},{"_damage",
		0f},{"_range",1f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius"
		,0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",2000f},{"_scale",
		1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData(new Hashtable {{"create",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",-10000), new RewardItem("level",-7)})})},{"cancel",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",5000)})})}})},{"_item_category",
		"buildings"},{"_primary_damage_multiplier",1f},{"_tag","hg"},{"_race",
		"human"},{"_width",4},{"_height",4},{"_item_name",
		"HumanHgLevel3"},{"_level",3},{"_produce","HumanHgLevel4"},{"_capacity",
		2000},{"_preview_scale",0.8f},{"_limitations",new Hashtable {{"altar",1},{"extractor",3},{"storage",2},{"stash",1},{"wall",50},{"turret1",2},{"turret2",0},{"turret3",1},{"turret4",0},{"turret5",1},{"turret6",0},{"turret7",0},{"turret8",0},{"trap1",1},{"trap2",0},{"trap3",0},{"clan_hall",1},{"camp",2},{"barraks",2},{"factory",0},{"flag",10},{"lab",1}}},{"_stage_length",3600}};

	/// <summary>
	/// Static initializers run in textual order, so _data is already filled when this line reads
	/// it; declared above _data, it would receive null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanHgLevel3), _data);

	/// <summary>
	/// Returns the shared static _base_class, so every instance of this class hands out the same
	/// Baseclass object.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
