/// <summary>
/// Describes the level 0 buildsite of the human storage. It derives from BuildingBase, not
/// HumanStorageControllerBase, and its _super_class string repeats that base name. Its _produce
/// names HumanStorage, the level 1 class.
/// </summary>
public class HumanStorageBuildsiteBase : BuildingBase {
	
	/// <summary>
	/// This is the only table shown with _shoppable set to true. It sits in the resource shop
	/// department with _sort_id 2, while the levels use 10000. Its single cost is a create of -300
	/// money. _require_hg_level 1 is the lowest requirement in this set.
	/// </summary>
	static private System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{ "_id" , 38 },
		{ "_name" , "n_human_storage" },
		{ "_description" , "d_human_storage" },
		{ "_editor_category" , "buildings" },
		{ "_super_class" , "BuildingBase" },
		{ "_is_road" , false },
		{ "_prefab_path" , "Prefubs/Buildings/Human/storage/1" },
		{ "_shop_department" , "resource" },
		{ "_shop_icon" , "{0}/images/icons/HumanStorage.png" },
		{ "_shoppable" , true },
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
		{ "_priority_tag" , 4 },
		{ "_hitpoints" , 1000f },
		{ "_scale" , 0.95f },
		{ "_sort_id" , 2 },
		{ "_projectile_speed" , 25f },
		{ "_costs" , new RewardData (new System.Collections.Hashtable () {
			{ "create" , new RewardAction (new RewardRoll [] {
				new RewardRoll (
					0,
					new RewardItem ("money", -300)
				),
			}) },
		}) },
		{ "_item_category" , "buildings" },
		{ "_primary_damage_multiplier" , 1f },
		{ "_tag" , "storage" },
		{ "_race" , "human" },
		{ "_width" , 2 },
		{ "_height" , 2 },
		{ "_level" , 0 },
		{ "_preview_scale" , 1.5f },
		{ "_produce" , "HumanStorage" },
		{ "_require_hg_level" , 1 },
		{ "_item_name" , "HumanStorageBuildsite" },

	};
	static public Baseclass _base_class;
	
	public HumanStorageBuildsiteBase () {
	}
	
	static HumanStorageBuildsiteBase () {
		// Runs once, before the first instance or static access, so base_class never returns an
		// unset field.
		_base_class = new Baseclass (typeof(HumanStorageBuildsite), _data);
	}
	
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
	
}
