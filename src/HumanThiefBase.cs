/// <summary>
/// Holds the thief unit's per-tier stats and costs in a static Hashtable and pairs it with the
/// HumanThief type in a Baseclass that all instances read through base_class. The layout follows
/// the tank table: armor, damage and hitpoints are six-entry float arrays, and costs use create_n
/// and cancel_n keys for tiers 0 to 5. The static constructor finishes the table before it builds
/// _base_class, and it runs only once.
/// </summary>
public class HumanThiefBase : MeleeUnitBase {
	private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    public override Baseclass base_class { get{return _base_class;} }
    
	static HumanThiefBase () {
		System.Collections.Hashtable props = new System.Collections.Hashtable ();
		props.Add ("_id", 7);
		props.Add ("_name", "human_theif");
		props.Add ("_description", "item_default_desc");
		props.Add ("_editor_category", "units");
		props.Add ("_super_class", "MeleeUnitBase");
		props.Add ("_is_road", false);
		props.Add ("_prefab_path", "Prefubs/Units/Human/theif");
		props.Add ("_shop_department", "units");
		props.Add ("_shop_icon", "HumanTheif");
		props.Add ("_shoppable", true);
		props.Add ("_move", true);
		props.Add ("_fake", false);
		props.Add ("_object_height", 7f);
		// Armor stays at 2 in all six tiers.
		props.Add ("_armor", new float[]{
			2f,
			2f,
			2f,
			2f,
			2f,
			2f
		});
		// Rises from 19 at tier 0 to 76 at tier 5. Index n has to line up with the create_n cost
		// key.
		props.Add ("_damage", new float[]{
			19f,
			25f,
			34f,
			43f,
			58f,
			76f
		});
		props.Add ("_range", 5f);
		props.Add ("_speed", 16f);
		props.Add ("_attack_rate", 1f);
		props.Add ("_attack_aoe", 0f);
		props.Add ("_agr_radius", 35f);
		props.Add ("_rotation_speed", 7f);
		props.Add ("_priority_tag", 3);
		// Six values, 44 at tier 0 up to 170 at tier 5.
		props.Add ("_hitpoints", new float[]{
			44f,
			54f,
			74f,
			95f,
			125f,
			170f
		});
		props.Add ("_scale", 1f);
		props.Add ("_sort_id", 3);
		props.Add ("_projectile_speed", 25f);
		// Tier costs are 100, 150, 250, 350, 400 and 600 money, which are not evenly spaced,
		// unlike the tank's steps of 10000. Each cancel_n returns the same amount that create_n
		// charges, so cancel_4 gives back 400.
		props.Add ("_costs", new RewardData (new System.Collections.Hashtable () {
			{
				"create_0",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -100, 0, 0)})})
			},
			{
				"create_1",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -150, 0, 0)})})
			},
			{
				"create_2",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -250, 0, 0)})})
			},
			{
				"create_3",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -350, 0, 0)})})
			},
			{
				"create_4",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -400, 0, 0)})})
			},
			{
				"create_5",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -600, 0, 0)})})
			},{
				"cancel_0",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 100, 0, 0)})})
			},
			{
				"cancel_1",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 150, 0, 0)})})
			},
			{
				"cancel_2",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 250, 0, 0)})})
			},
			{
				"cancel_3",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 350, 0, 0)})})
			},
			{
				"cancel_4",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 400, 0, 0)})})
			},
			{
				"cancel_5",
				new RewardAction (new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 600, 0, 0)})})
			}
		}));
		props.Add ("_item_category", "units");
		props.Add ("_race", "human");
		props.Add ("_primary_damage_multiplier", 2f);
		props.Add ("_physics_size", 2f);
		props.Add ("_selection_size", 3f);
		props.Add ("_size", 2);
		// An int, in the same range as the tank's 10003.
		props.Add ("_upgrade", 10006);
		props.Add ("_can_to_be_defender", true);
		props.Add ("_preview_scale", 4f);
		props.Add ("_damage_bonus", 0f);
		props.Add ("_damage_grow", 1.04f);
		props.Add ("_armor_grow", 1.04f);
		props.Add ("_hitpoints_grow", 1.04f);
		props.Add ("_shadow_size", 3f);
		props.Add ("_ai_attack_reaction", false);
		props.Add ("_support", false);
		// Two entries, with -1 last, which is the same shape as the tank's array.
		props.Add ("_priorities", new int[]{
			5,
			-1
		});
		props.Add ("_attack_icon", "icon_fist");
		// Set to 50 here, compared with 1800 for the tank.
		props.Add ("_stage_length", 50);
		// Maps three skill names to the ints 3, 4 and 5, the same numbers the tank uses with
		// different names.
		props.Add ("_skills", new System.Collections.Hashtable (){
			{
				"VacuumEssences",
				3
			},
			{
				"WaveShifters",
				4
			},
			{
				"ResonanceDrills",
				5
			}
		});
		props.Add ("_tag", "unit3");
		props.Add ("_item_name", "HumanThief");
		_data = props;
		// Runs after the table is full, so the Baseclass receives every entry.
		_base_class = new Baseclass (typeof(HumanThief), _data);
	}
}
