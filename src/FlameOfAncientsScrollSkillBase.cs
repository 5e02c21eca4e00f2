/*
 * Lists the data of an instant, tick-triggered skill with a 1000f countdown and range 10f. Its
 * single effect deals damage value 300 with type, radius and duration all 0, and the table is
 * bound to FlameOfAncientsScrollSkill through a static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class FlameOfAncientsScrollSkillBase : InstantSkill
{
/// <summary>
/// Values are boxed with the type of their literal, so 300 is stored as an int and 10f as a float.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 2025,
["_name"] = "flame_of_ancients",
["_description"] = "flame_of_ancients_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1000f,
["_range"] = 10f,
["_target"] = 152,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "electro_splash",
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_duration"] = 1,
["_effects"]= new ISkillEffect[]
{
		new SkillEffectDamage( new Hashtable()
		{
					 	{"value",300},
						{"type",0},
						{"radius",0},
						{"duration",0}
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="FlameOfAncientsScrollSkill"};
		
public static Baseclass _base_class = new Baseclass( typeof(FlameOfAncientsScrollSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
