/// <summary>
/// Holds the level 10 stats of the human storage and binds them to HumanStorageLevel10 in a single
/// Baseclass that every instance shares. Unlike the other level tables shown, it has no _produce
/// entry, so this table names no class after it.
/// </summary>
public class HumanStorageLevel10Base : HumanStorageControllerBase {
	
	/// <summary>
	/// Cancel returns 250000 money, half of the 500000 that create takes. The upgrade gain of
	/// 1250000 max_money is under half of _capacity 2600000. At 86400, _stage_length is the largest
	/// in this set. _require_hg_level is 6, the highest shown.
	/// </summary>
	static private System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{ "_id" , 48 },
		{ "_name" , "n_human_storage" },
		{ "_description" , "d_human_storage" },
		{ "_editor_category" , "buildings" },
		{ "_super_class" , "HumanStorageControllerBase" },
		{ "_is_road" , false },
		{ "_prefab_path" , "Prefubs/Buildings/Human/storage/10" },
		{ "_shop_department" , "buildings" },
		{ "_shop_icon" , "{0}/images/icons/HumanStorage.png" },
		{ "_shoppable" , false },
		{ "_move" , true },
		{ "_fake" , false },
		{ "_object_height" , 10f },
		{ "_armor" , 1f },
		{ "_damage" , 0f },
		{ "_range" , 0f },
		{ "_speed" , 0f },
		{ "_attack_rate" , 0f },
		{ "_attack_aoe" , 0f },
		{ "_agr_radius" , 0f },
		{ "_rotation_speed" , 0f },
		{ "_priority_tag" , 5 },
		{ "_hitpoints" , 4800f },
		{ "_scale" , 0.85f },
		{ "_sort_id" , 10000 },
		{ "_projectile_speed" , 25f },
		{ "_costs" , new RewardData (new System.Collections.Hashtable () {
			{ "create" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("money", -500000)
				),
			}) },
			{ "upgrade" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("max_money", 1250000)
				),
			}) },
			{ "cancel" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("money", 250000)
				),
			}) },
		}) },
		{ "_item_category" , "buildings" },
		{ "_primary_damage_multiplier" , 1f },
		{ "_tag" , "storage" },
		{ "_race" , "human" },
		{ "_width" , 2 },
		{ "_height" , 2 },
		{ "_preview_scale" , 1.3f },
		{ "_stage_length" , 86400 },
		{ "_capacity" , 2600000 },
		{ "_level" , 10 },
		{ "_require_hg_level" , 6 },
		{ "_item_name" , "HumanStorageLevel10" },

	};
	/// <summary>
	/// Set only by the static constructor below.
	/// </summary>
	static public Baseclass _base_class;
	
	public HumanStorageLevel10Base () {
	}
	
	static HumanStorageLevel10Base () {
		// _data is complete here, because static field initializers run before this body.
		_base_class = new Baseclass (typeof(HumanStorageLevel10), _data);
	}
	
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
	
}
