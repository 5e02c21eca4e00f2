/*
 * Sets up an instant tick skill with a 1000f countdown, range 1f and one target. Its single
 * heal-over-time effect has value 1500, type 1, radius 0 and duration 1000 and is marked not
 * dispellable, linked to HealingGenerator through a static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HealingGeneratorBase : InstantSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30008,
["_name"] = "healing_generator",
["_description"] = "healing_generator_desc",
["_super_class"] = "InstantSkill",
["_effect_path"] = "human_healing_generator",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1000f,
["_range"] = 1f,
["_target"] = 1,
["_targets_count"] = 1,
["_projectile_speed"] = 25f,
["_icon"] = "healing_generator_new",
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_item_name"]="HealingGenerator",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectHot( new Hashtable()
		{
			 	{"value",1500},
			 	{"radius",0},
				{"type",1}, 
			 	{"duration",1000},
				{"can_be_dispell","false"},
		} ),
},
["_item_category"] = "NoCategory"};
		
public static Baseclass _base_class = new Baseclass( typeof(HealingGenerator), _data); 
/// <summary>
/// Every call returns the one static _base_class, never a new object.
/// </summary>
public override Baseclass base_class{ get{ return _base_class; } }
}
