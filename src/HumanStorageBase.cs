/// <summary>
/// Holds the fixed level 1 stats of the human storage building and binds them to the HumanStorage
/// type in one Baseclass, which every instance returns through base_class. Its _produce entry names
/// HumanStorageLevel2, which starts the chain of level classes.
/// </summary>
public class HumanStorageBase : HumanStorageControllerBase {
	
	/// <summary>
	/// Unlike the level classes, this table has no create cost. The cancel refund of 150 money is
	/// half of the 300 that the buildsite's create entry charges. The upgrade gain of 4000
	/// max_money equals this level's _capacity of 4000, which is 4000 minus 0.
	/// </summary>
	static private System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{ "_id" , 39 },
		{ "_name" , "n_human_storage" },
		{ "_description" , "d_human_storage" },
		{ "_editor_category" , "buildings" },
		{ "_super_class" , "HumanStorageControllerBase" },
		{ "_is_road" , false },
		{ "_prefab_path" , "Prefubs/Buildings/Human/storage/1" },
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
		{ "_hitpoints" , 1000f },
		{ "_scale" , 0.95f },
		{ "_sort_id" , 10000 },
		{ "_projectile_speed" , 25f },
		{ "_costs" , new RewardData (new System.Collections.Hashtable () {
			{ "upgrade" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("max_money", 4000)
				),
			}) },
			{ "cancel" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("money", 150)
				),
			}) },
		}) },
		{ "_item_category" , "buildings" },
		{ "_primary_damage_multiplier" , 1f },
		{ "_tag" , "storage" },
		{ "_race" , "human" },
		{ "_width" , 2 },
		{ "_height" , 2 },
		{ "_preview_scale" , 1.5f },
		{ "_produce" , "HumanStorageLevel2" },
		{ "_stage_length" , 60 },
		{ "_capacity" , 4000 },
		{ "_level" , 1 },
		{ "_item_name" , "HumanStorage" },

	};
	static public Baseclass _base_class;
	
	public HumanStorageBase () {
	}
	
	static HumanStorageBase () {
		// Static field initializers run before the static constructor body, so _data is already
		// filled when Baseclass reads it.
		_base_class = new Baseclass (typeof(HumanStorage), _data);
	}
	
	/// <summary>
	/// Hands back the shared static object, so all HumanStorageBase instances see the same data.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
	
}
