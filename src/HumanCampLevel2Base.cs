/*
 * Builds the fixed stat table for the level-2 human camp building. A static Hashtable maps string
 * keys to boxed values and is passed once, with the HumanCampLevel2 type, to a Baseclass. Every
 * instance then returns that one shared Baseclass through base_class.
 */
using System.Collections;
public class HumanCampLevel2Base : HumanCampControllerBase
{
	/// <summary>
	/// Cancel refunds half of the create cost (2500 out, 1250 back), and _produce names the next
	/// tier, HumanCampLevel3. The casts fix each boxed type, so any reader must unbox with the same
	/// type, since unboxing a boxed int as float throws.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
			{ "_id",(int)101},
			{ "_name","n_human_camp"},
			{ "_description","d_human_camp"},
			{ "_editor_category","buildings"},
			{ "_super_class","HumanCampControllerBase"},
			{ "_is_road",false},
			{ "_prefab_path","Prefubs/Buildings/Human/human_camp"},
			{ "_shop_department","buildings"},
			{ "_shop_icon","{0}/images/icons/HumanCamp.png"},
			{ "_shoppable",false},
			{ "_move",true},
			{ "_fake",false},
			{ "_object_height",(float)14},
			{ "_armor",(float)1},
			{ "_damage",(float)0},
			{ "_range",(float)0},
			{ "_speed",(float)0},
			{ "_attack_rate",(float)0},
			{ "_attack_aoe",(float)0},
			{ "_agr_radius",(float)0},
			{ "_rotation_speed",(float)0},
			{ "_priority_tag",(int)0},
			{ "_hitpoints",(float)500},
			{ "_scale",(float)1},
			{ "_sort_id",(int)10000},
			{ "_projectile_speed",(float)25},
			{ "_costs",new RewardData(new Hashtable(){
			{ "create",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",-2500,0,0)),})},
			{ "cancel",new RewardAction(new RewardRoll[]{
						new RewardRoll(0,new RewardItem("money",1250,0,0)),})},})},
			{ "_item_category","buildings"},
			{ "_primary_damage_multiplier",(float)1},
			{ "_tag","camp"},
			{ "_race","human"},
			{ "_width",(int)4},
			{ "_height",(int)4},
			{ "_preview_scale",(float)0.5},
			{ "_produce","HumanCampLevel3"},
			{ "_capacity",(int)30},
			{ "_protectors_capacity",(int)6},
			{ "_stage_length",(int)300},
			{ "_level",(int)2},
			{ "_require_hg_level",(int)2},
			{ "_item_name","HumanCampLevel2"},
        };
    /// <summary>
    /// Must stay below _data because static field initializers run in textual order; if it were
    /// placed first, the Baseclass would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass( typeof(HumanCampLevel2), _data );
	public override Baseclass base_class
	{
		get{return _base_class;}
	}
}
