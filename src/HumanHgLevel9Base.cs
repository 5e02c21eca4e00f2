/*
 * Holds the level-9 human headquarters settings, the last of these classes, as a static table. A
 * Baseclass combining that table with the HumanHgLevel9 type is returned by base_class.
 */
using System.Collections;

using Com.Rank.Client.Base;

public class HumanHgLevel9Base : HeadquarterBase
{

	/// <summary>
	/// Hides the inherited _data with the new modifier. Create takes money -6500000 and level -65,
	/// and cancel returns 3250000, half the money. _hitpoints is 8500, and _stage_length 864000
	/// equals 10 times 86400. _produce names HumanHgLevel10, so the chain continues past this
	/// class.
	/// </summary>
	private new static Hashtable _data = new Hashtable {{"_id",25},{"_name",
		"n_human_hq"},{"_description","d_human_hq"},{"_editor_category","buildings"},{"_super_class",
		"HeadquarterBase"},{"_is_road",false},{"_prefab_path",
		"Prefubs/Buildings/Human/hq/9"},{"_shop_department","resource"},{"_shop_icon",
		"{0}/images/icons/HumanHQ10.png"},{"_shoppable",false},{"_move",true},{"_fake",
		false},{"_object_height",12f},{"_armor",0f},{"_damage",
		0f},{"_range",1f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius"
		,0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",8500f},{"_scale",
		1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData(new Hashtable {{"create",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",-6500000), new RewardItem("level",-65)})})},{"cancel",new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money",3250000)})})}})},{"_item_category",
		"buildings"},{"_primary_damage_multiplier",1f},{"_tag","hg"},{"_race",
		"human"},{"_width",4},{"_height",4},{"_item_name",
		"HumanHgLevel9"},{"_level",9},{"_produce","HumanHgLevel10"},{"_capacity",
		2000},{"_preview_scale",0.8f},{"_limitations",new Hashtable {{"altar",1},{"extractor",6},{"storage",4},{"stash",1},{"wall",180},{"turret1",3},{"turret2",2},{"turret3",3},{"turret4",0},{"turret5",3},{"turret6",3},{"turret7",2},{"turret8",2},{"trap1",4},{"trap2",4},{"trap3",4},{"clan_hall",1},{"camp",4},{"barraks",4},{"flag",10},{"factory",2},{"lab",1}}},{"_stage_length",
		864000}};

	/// <summary>
	/// Static fields initialize in textual order, so _data above is built before this line reads
	/// it; otherwise the Baseclass would get null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanHgLevel9), _data);

	/// <summary>
	/// Returns the shared static _base_class, so every instance of this class yields the same
	/// object.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
