/*
 * Stores the level 9 human gun turret's stats, costs, asset paths and upgrade target in a static
 * keyed table, which is wrapped once in a static Baseclass for the HumanGunTurretLevel9 type. All
 * instances obtain that shared object through base_class, so level 9 values live in one place and
 * are read by every turret of this level.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Leaves GunTurretBase behaviour as is and supplies level 9 metadata through static fields and the
/// base_class override.
/// </summary>
public class HumanGunTurretLevel9Base : GunTurretBase
{
	#region Class data
	/// <summary>
	/// Has to stay declared before _base_class, since C# runs static initializers top to bottom and
	/// a later table would be null when read. A repeated key makes Hashtable.Add throw and the type
	/// fail to load. Damage is 12.5 and hitpoints 1350, with scale held at 1. Create costs -7000000
	/// money and cancel returns 3500000, half; _produce names HumanGunTurretLevel10 as the next
	/// step.
	/// </summary>
	private static Hashtable _data = new Hashtable()
	{
		{ "_id", 74 },
		{ "_name", "n_human_gun" },
		{ "_description", "d_human_gun" },
		{ "_editor_category", "buildings" },
		{ "_super_class", "GunTurretBase" },
		{ "_is_road", false },
		{ "_prefab_path", @"Prefubs/Buildings/Human/human_gun_l9" },
		{ "_shop_department", "defence" },
		{ "_shop_icon", "{0}/images/icons/HumanTurret.png" },
		{ "_shoppable", false },
		{ "_move", true },
		{ "_fake", false },
		{ "_object_height", 5.5f },
		{ "_armor", 1f },
		{ "_damage", 12.5f },
		{ "_range", 45f },
		{ "_speed", 0f },
		{ "_attack_rate", 8f },
		{ "_attack_aoe", 0f },
		{ "_agr_radius", 0f },
		{ "_rotation_speed", 0f },
		{ "_priority_tag", 1 },
		{ "_hitpoints", 1350f },
		{ "_scale", 1f },
		{ "_sort_id", 10000 },
		{ "_projectile_speed", 0f },
		{ "_costs", new RewardData( new Hashtable() {
				
				{ "create", new RewardAction(new RewardRoll[]{
					 new RewardRoll(0,new RewardItem[]{            
               new RewardItem("money",-7000000)})})} 
				,
				
				{ "cancel", new RewardAction(new RewardRoll[]{
					 new RewardRoll(0,new RewardItem[]{            
               new RewardItem("money",3500000)})})} 
			})},
		{ "_item_category", "buildings" },
		{ "_primary_damage_multiplier", 1f },
		{ "_tag", @"turret1" },
		{ "_race", "human" },
		{ "_width", 2 },
		{ "_height", 2 },
		{ "_preview_scale", 2f },
		{ "_produce", "HumanGunTurretLevel10" },
		{ "_level", 9 },
		{ "_stage_length", 604800 },
		{ "_target_hit_effect", @"Prefubs/Misc/sniper_target_hit" },
		{ "_trail_path", @"Prefubs/Projectiles/bullet_trail" },
		{ "_muzzle_path", @"Prefubs/Misc/muzzleflash" },
		{ "_require_hg_level", 9 },
		{ "_priorities", new int[] {-1} },
		{ "_item_name", "HumanGunTurretLevel9" },
	};
	
	/** @var _base_class Metadata informations
	 *  @see Baseclass
	 */
	public static Baseclass _base_class = new Baseclass(typeof(HumanGunTurretLevel9), _data);
	#endregion
	
	/** @brief Get class metadata informations
	 *  @return Baseclass
	 *  @see Baseclass
	 */
	public override Baseclass base_class {
		// Returns the single static Baseclass shared by every level 9 instance.
		get{ return _base_class; }
	}
	
}
