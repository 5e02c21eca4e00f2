/*
 * Defines the GallarOppressor melee unit, whose settings table derives from MeleeUnitBase. Unlike
 * the buildings in this document, its armor, damage and hitpoints are stored as six-entry float
 * arrays. Its costs are likewise keyed per index from 0 to 5. The static constructor binds the
 * table to the GallarOppressor type in one Baseclass, and the base_class override returns it to
 * every instance.
 */
using System.Collections;

public class GallarOppressor : GallarOppressorBase
{

}

public class GallarOppressorBase : MeleeUnitBase
{
    /// <summary>
    /// Each stat array has six entries. Damage climbs from 22f to 86f and hitpoints from 250f to
    /// 800f, while armor stays at 3f throughout. The _costs keys carry suffixes 0 to 5, one per
    /// array entry. Each cancel_n refund equals the full create_n charge: create_3 takes 80 money
    /// and cancel_3 returns 80, unlike the labs' half refunds. Because _armor is a float[] here but
    /// a float in the building tables, code reading that key must check the stored type before
    /// casting. _priorities holds a single -1.
    /// </summary>
    private static Hashtable _data = new Hashtable
    {
        { "_id", 16},
        { "_name", "gallar_oppressor"},
        { "_description", "item_default_desc"},
        { "_editor_category", "units"},
        { "_super_class", "MeleeUnitBase"},
        { "_is_road", false},
        { "_prefab_path", "Prefubs/Units/Gallar/gallar_golem"},
        { "_shop_department", "units"},
        { "_shop_icon", "HumanSprayer"},
        { "_shoppable", false},
        { "_move", true},
        { "_fake", false},
        { "_object_height", 8.5f},
        { "_armor", new float[]{
						3f, 
						3f, 
						3f, 
						3f, 
						3f, 
						3f, 
					}},
        { "_damage", new float[]{
						22f, 
						28f, 
						38f, 
						48f, 
						62f, 
						86f, 
					}},
        { "_range", 5f},
        { "_speed", 6f},
        { "_attack_rate", 0.5f},
        { "_attack_aoe", 0f},
        { "_agr_radius", 35f},
        { "_rotation_speed", 7f},
        { "_priority_tag", 3},
        { "_hitpoints", new float[]{
						250f, 
						305f, 
						365f, 
						440f, 
						570f, 
						800f, 
					}},
        { "_scale", 1f},
        { "_sort_id", 5},
        { "_projectile_speed", 0f},
        { "_costs", new RewardData(new Hashtable{
						{ "create_0", new RewardAction(new RewardRoll(0, new RewardItem("money", -25)))},
						{ "create_1", new RewardAction(new RewardRoll(0, new RewardItem("money", -40)))},
						{ "create_2", new RewardAction(new RewardRoll(0, new RewardItem("money", -60)))},
						{ "create_3", new RewardAction(new RewardRoll(0, new RewardItem("money", -80)))},
						{ "create_4", new RewardAction(new RewardRoll(0, new RewardItem("money", -100)))},
						{ "create_5", new RewardAction(new RewardRoll(0, new RewardItem("money", -150)))},
						{ "cancel_0", new RewardAction(new RewardRoll(0, new RewardItem("money", 25)))},
						{ "cancel_1", new RewardAction(new RewardRoll(0, new RewardItem("money", 40)))},
						{ "cancel_2", new RewardAction(new RewardRoll(0, new RewardItem("money", 60)))},
						{ "cancel_3", new RewardAction(new RewardRoll(0, new RewardItem("money", 80)))},
						{ "cancel_4", new RewardAction(new RewardRoll(0, new RewardItem("money", 100)))},
						{ "cancel_5", new RewardAction(new RewardRoll(0, new RewardItem("money", 150)))},
					})},
        { "_item_category", "units"},
        { "_race", "gallar"},
        { "_primary_damage_multiplier", 1f},
        { "_physics_size", 2f},
        { "_selection_size", 0f},
        { "_size", 6},
        { "_upgrade", 10107},
        { "_can_to_be_defender", true},
        { "_preview_scale", 2.5f},
        { "_damage_bonus", 0f},
        { "_damage_grow", 1.04f},
        { "_armor_grow", 1.04f},
        { "_hitpoints_grow", 1.04f},
        { "_shadow_size", 3f},
        { "_ai_attack_reaction", true},
        { "_support", false},
        { "_priorities", new int[]{
						-1, 
					}},
        { "_stage_length", 300},
        { "_tag", "unit5"},
        { "_item_name", "GallarOppressor"}
	};

	public static Baseclass _base_class;
    /// <summary>
    /// The _data initializer runs before this body, so the Baseclass is built from the complete
    /// table, including the per-level arrays. Those arrays are created once and shared by every
    /// instance through the one Baseclass.
    /// </summary>
    static GallarOppressorBase()
    {
        _base_class = new Baseclass(typeof(GallarOppressor), _data);
    }

	/// <summary>
	/// Every GallarOppressor instance returns this same static object, so it must not be changed
	/// per unit.
	/// </summary>
	public override Baseclass base_class
	{
       get
       {
           return _base_class;
       }
   }
}
