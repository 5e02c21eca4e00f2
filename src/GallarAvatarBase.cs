/*
 * Holds the fixed stat and cost table for the GallarAvatar unit type and wraps it, together with
 * that type, in one static Baseclass object that every instance reports through base_class. The
 * class adds no behaviour of its own beyond exposing that shared object. All tuning for the type
 * lives in the key-value pairs below.
 */
using System.Collections;


/// <summary>
/// Derives from RangeUnitBase, the same name the table records under _super_class, so the two
/// should be changed together.
/// </summary>
public class GallarAvatarBase : RangeUnitBase
{
	/// <summary>
	/// Values are looked up by string key and come back as object, so the literal's type matters:
	/// 12f is stored as a boxed float and 15 as a boxed int, and unboxing either as the other type
	/// throws. A repeated key would make Hashtable.Add throw while the type initializes. Armor,
	/// damage and hitpoints are four-entry float arrays, for example damage 400, 450, 500, 537.5.
	/// In the costs, each create_N charge is matched by a cancel_N of the same size, so create_2
	/// takes 60 money and cancel_2 returns 60.
	/// </summary>
	private static Hashtable _data = new Hashtable()
	{
		{ "_id"      , 13       }
		, 
		{ "_name"      , "gallar_golem"       }
		, 
		{ "_description"      , "item_default_desc"       }
		, 
		{ "_editor_category"      , "units"       }
		, 
		{ "_super_class"      , "RangeUnitBase"       }
		, 
		{ "_is_road"      , false       }
		, 
		{ "_prefab_path"      , "Prefubs/Units/gallar/avatar"       }
		, 
		{ "_shop_department"      , "units"       }
		, 
		{ "_shop_icon"      , "HumanBrf"       }
		, 
		{ "_shoppable"      , true       }
		, 
		{ "_move"      , true       }
		, 
		{ "_fake"      , false       }
		, 
		{ "_object_height"      , 12f       }
		, 
		{ "_armor"      , new float[] {  5f,5f,5f,5f }       }
		, 
		{ "_damage"      , new float[] { 400f,450f,500f,537.5f }       }
		, 
		{ "_range"      , 10f       }
		, 
		{ "_speed"      , 6f       }
		, 
		{ "_attack_rate"      , 0.4f       }
		, 
		{ "_attack_aoe"      , 0f       }
		, 
		{ "_agr_radius"      , 35f       }
		, 
		{ "_rotation_speed"      , 7f       }
		, 
		{ "_priority_tag"      , 3       }
		, 
		{ "_hitpoints"      , new float[] {  2150f,2400f,2700f,3100f }       }
		, 
		{ "_scale"      , 1f       }
		, 
		{ "_sort_id"      , 8       }
		, 
		{ "_projectile_speed"      , 150f       }
		, 
		{ "_costs"      , new RewardData( new Hashtable() {
			{ "create_0"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -25,0,0 )
		} )
	}) }
		, 
		{ "create_1"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -40,0,0 )
		} )
	}) }
		, 
		{ "create_2"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -60,0,0 )
		} )
	}) }
		, 
		{ "create_3"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -80,0,0 )
		} )
	}) }
		, 
		{ "create_4"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -100,0,0 )
		} )
	}) }
		, 
		{ "create_5"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -150,0,0 )
		} )
	}) }
		, 
			{ "cancel_0"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 25,0,0 )
		} )
	}) }
		, 
		{ "cancel_1"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 40,0,0 )
		} )
	}) }
		, 
		{ "cancel_2"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 60,0,0 )
		} )
	}) }
		, 
		{ "cancel_3"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 80,0,0 )
		} )
	}) }
		, 
		{ "cancel_4"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 100,0,0 )
		} )
	}) }
		, 
		{ "cancel_5"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 150,0,0 )
		} )
	}) }
		, 
 } ) }
		, 
		{ "_item_category"      , "units"       }
		, 
		{ "_race"      , "gallar"       }
		, 
		{ "_primary_damage_multiplier"      , 1f       }
		, 
		{ "_physics_size"      , 2f       }
		, 
		{ "_selection_size"      , 0f       }
		, 
		{ "_size"      , 15       }
		, 
		{ "_upgrade"      , 10104       }
		, 
		{ "_can_to_be_defender"      , true       }
		, 
		{ "_preview_scale"      , 1.6f       }
		, 
		{ "_damage_bonus"      , 0f       }
		, 
		{ "_damage_grow"      , 1.04f       }
		, 
		{ "_armor_grow"      , 1.04f       }
		, 
		{ "_hitpoints_grow"      , 1.04f       }
		, 
		{ "_shadow_size"      , 10f       }
		, 
		{ "_ai_attack_reaction"      , true       }
		, 
		{ "_support"      , false       }
		, 
		{ "_priorities"      , new int[] {  -1 }       }
		, 
		{ "_stage_length"      , 2700       }
		, 
		{ "_tag"      , "unit8"       }
		, 
		{ "_item_name"      , "GallarAvatar"       }
		
	}
;
	
	/// <summary>
	/// Must stay below _data, because static field initializers run in textual order; placed above
	/// the table it would pass null to the Baseclass constructor.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarAvatar), _data );
	/// <summary>
	/// Returns the one static object, so every GallarAvatar instance shares the same Baseclass, and
	/// this getter makes no per-instance copy.
	/// </summary>
	public override Baseclass base_class  { get { return _base_class; } }
}
