/// <summary>
/// Sets up the tank unit's shared property table, in which stats that vary by tier are float arrays
/// and costs are keyed per tier. The static constructor adds every entry to a Hashtable, stores it
/// in _data and wraps it with the HumanTank type in a Baseclass. base_class returns that Baseclass
/// to all instances. The arrays and the create_/cancel_ keys each cover six tiers, indexed 0 to 5,
/// so adding a tier means extending all of them together.
/// </summary>
public class HumanTankBase : TechRangeBase {
	private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    public override Baseclass base_class { get{return _base_class;} }
    
	static HumanTankBase () {
		System.Collections.Hashtable props = new System.Collections.Hashtable ();
		props.Add ("_id", 4);
		props.Add ("_name", "human_tank");
		props.Add ("_description", "item_default_desc");
		props.Add ("_editor_category", "units");
		props.Add ("_super_class", "TechRangeBase");
		props.Add ("_is_road", false);
		props.Add ("_prefab_path", "Prefubs/Units/Human/tank_final");
		props.Add ("_shop_department", "units");
		props.Add ("_shop_icon", "HumanTank");
		props.Add ("_shoppable", true);
		props.Add ("_move", true);
		props.Add ("_fake", false);
		props.Add ("_object_height", 5f);
		// The same key holds a float[] here but a single float in the building tables, so the
		// stored value's type depends on the item. Armor stays at 20 across all six entries.
		props.Add ("_armor", new float[]{
			20f,
			20f,
			20f,
			20f,
			20f,
			20f
		});
		// Six entries, one per tier. Damage at index 0 is 100 and at index 5 is 260.
		props.Add ("_damage", new float[]{
			100f,
			120f,
			150f,
			180f,
			215f,
			260f
		});
		props.Add ("_range", 14f);
		props.Add ("_speed", 7f);
		props.Add ("_attack_rate", 0.2f);
		props.Add ("_attack_aoe", 4f);
		props.Add ("_agr_radius", 35f);
		props.Add ("_rotation_speed", 7f);
		props.Add ("_priority_tag", 3);
		// Hitpoints run from 500 at index 0 to 1600 at index 5. Like armor and damage, this array
		// has exactly six entries.
		props.Add ("_hitpoints", new float[]{
			500f,
			650f,
			800f,
			1100f,
			1350f,
			1600f
		});
		props.Add ("_scale", 1f);
		props.Add ("_sort_id", 9);
		props.Add ("_projectile_speed", 0f);
		// Each tier n has its own key, built as create_n and cancel_n. Create costs 20000 +
		// 10000·n money, so create_3 is 50000. Each cancel_n returns exactly the amount that
		// create_n charged, unlike the storage tables, where cancel returns half. A tier with no
		// key has no cost entry.
		props.Add ("_costs", new RewardData (new System.Collections.Hashtable () {
			{
				"create_0",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -20000, 0, 0)})})
			},
			{
				"create_1",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -30000, 0, 0)})})
			},
			{
				"create_2",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -40000, 0, 0)})})
			},
			{
				"create_3",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -50000, 0, 0)})})
			},
			{
				"create_4",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -60000, 0, 0)})})
			},
			{
				"create_5",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -70000, 0, 0)})})
			},{
				"cancel_0",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 20000, 0, 0)})})
			},
			{
				"cancel_1",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 30000, 0, 0)})})
			},
			{
				"cancel_2",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 40000, 0, 0)})})
			},
			{
				"cancel_3",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 50000, 0, 0)})})
			},
			{
				"cancel_4",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 60000, 0, 0)})})
			},
			{
				"cancel_5",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 70000, 0, 0)})})
			}
		}));
		props.Add ("_item_category", "units");
		props.Add ("_race", "human");
		props.Add ("_primary_damage_multiplier", 2f);
		props.Add ("_physics_size", 2f);
		props.Add ("_selection_size", 10f);
		props.Add ("_size", 17);
		props.Add ("_upgrade", 10003);
		props.Add ("_can_to_be_defender", true);
		props.Add ("_preview_scale", 2f);
		props.Add ("_damage_bonus", 0f);
		// The damage, armor and hitpoints growth factors all share the value 1.04.
		props.Add ("_damage_grow", 1.04f);
		props.Add ("_armor_grow", 1.04f);
		props.Add ("_hitpoints_grow", 1.04f);
		props.Add ("_shadow_size", 10f);
		props.Add ("_ai_attack_reaction", false);
		props.Add ("_support", false);
		// A two-element int array, stored under the same key name that the trap table uses with a
		// single element.
		props.Add ("_priorities", new int[]{
			1,
			-1
		});
		props.Add ("_attack_icon", "icon_damage");
		props.Add ("_stage_length", 1800);
		// A nested Hashtable that maps skill names to the ints 3, 4 and 5. Its keys have to be
		// unique, or construction throws.
		props.Add ("_skills", new System.Collections.Hashtable (){
			{
				"HealingGenerator",
				3
			},
			{
				"MissileSystem",
				4
			},
			{
				"HowitzerGun",
				5
			}
		});
		props.Add ("_tag", "unit7");
		props.Add ("_item_name", "HumanTank");
		_data = props;
		// The table passed here is complete, because every Add above has already run.
		_base_class = new Baseclass (typeof(HumanTank), _data);
	}
}
