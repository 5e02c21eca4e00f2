/*
 * Defines the fixed stats of the human chemist, a unit class built on RangeUnitBase. A static
 * Hashtable is passed once, with the HumanChemist type, to a Baseclass that base_class returns to
 * every instance. Unlike the camp tables, several stats hold per-tier arrays, and the cost actions
 * carry numbered suffixes.
 */
using System.Collections;
public class HumanChemistBase : RangeUnitBase
{
	/// <summary>
	/// Armor, damage and hitpoints each hold six values, and the costs run from create_0 to
	/// create_5 and cancel_0 to cancel_5, giving six tiers of equal count. Tier k costs 1500×(k+1);
	/// for example, create_2 is -4500. Its cancel returns the full 4500, not half as with the
	/// camps. Armor stays at 3 in every tier, while damage climbs from 22 to 86 and hitpoints from
	/// 375 to 1150. The _skills table maps three skill names to the ints 3, 4 and 5.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
			{ "_id",(int)6},
			{ "_name","human_chemist"},
			{ "_description","item_default_desc"},
			{ "_editor_category","units"},
			{ "_super_class","RangeUnitBase"},
			{ "_is_road",false},
			{ "_prefab_path","Prefubs/Units/Human/sprayer"},
			{ "_shop_department","units"},
			{ "_shop_icon","HumanSprayer"},
			{ "_shoppable",true},
			{ "_move",true},
			{ "_fake",false},
			{ "_object_height",(float)5},
			{ "_armor",new float[] {(float)3,(float)3,(float)3,(float)3,(float)3,(float)3,}},
			{ "_damage",new float[] {(float)22,(float)28,(float)38,(float)48,(float)62,(float)86,}},
			{ "_range",(float)5},
			{ "_speed",(float)6},
			{ "_attack_rate",(float)0.5},
			{ "_attack_aoe",(float)0},
			{ "_agr_radius",(float)35},
			{ "_rotation_speed",(float)7},
			{ "_priority_tag",(int)3},
			{ "_hitpoints",new float[] {(float)375,(float)500,(float)625,(float)750,(float)900,(float)1150,}},
			{ "_scale",(float)1},
			{ "_sort_id",(int)5},
			{ "_projectile_speed",(float)0},
			{ "_costs",new RewardData(new Hashtable(){
			{ "create_0",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-1500,0,0)),})},
			{ "create_1",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-3000,0,0)),})},
			{ "create_2",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-4500,0,0)),})},
			{ "create_3",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-6000,0,0)),})},
			{ "create_4",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-7500,0,0)),})},
			{ "create_5",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-9000,0,0)),})},
			{ "cancel_0",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",1500,0,0)),})},
			{ "cancel_1",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",3000,0,0)),})},
			{ "cancel_2",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",4500,0,0)),})},
			{ "cancel_3",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",6000,0,0)),})},
			{ "cancel_4",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",7500,0,0)),})},
			{ "cancel_5",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",9000,0,0)),})},})},
			{ "_item_category","units"},
			{ "_race","human"},
			{ "_primary_damage_multiplier",(float)1},
			{ "_physics_size",(float)2},
			{ "_selection_size",(float)6},
			{ "_size",(int)5},
			{ "_upgrade",(int)10005},
			{ "_can_to_be_defender",true},
			{ "_preview_scale",(float)2.8},
			{ "_damage_bonus",(float)0},
			{ "_damage_grow",(float)1.04},
			{ "_armor_grow",(float)1.04},
			{ "_hitpoints_grow",(float)1.04},
			{ "_shadow_size",(float)3},
			{ "_ai_attack_reaction",false},
			{ "_support",false},
			{ "_priorities",new int[] {(int)1,(int)-1,}},
			{ "_attack_icon","icon_fist"},
			{ "_stage_length",(int)120},
			{ "_skills",new Hashtable(){
			{ "HallucinogenicMixture",(int)3},
			{ "EmergencyResponseSystem",(int)4},
			{ "HazardousChemicals",(int)5},}},
			{ "_tag","unit5"},
			{ "_item_name","HumanChemist"},
        };
    /// <summary>
    /// Must follow _data: static field initializers run in textual order, so if this were placed
    /// earlier the Baseclass would be built with null data.
    /// </summary>
    public static Baseclass _base_class = new Baseclass( typeof(HumanChemist), _data );
	/// <summary>
	/// Every chemist returns this same static Baseclass, so any state inside it is shared by all
	/// chemists rather than held per unit.
	/// </summary>
	public override Baseclass base_class
	{
		get{return _base_class;}
	}
}
