/*
 * Describes an instant skill fired on "death" with range 15f and a 1000f countdown whose one
 * damage effect has value 7 and type 1. The table is bound to Kamikaze in one shared Baseclass.
 */
using System.Collections;
using UnityEngine;
public class KamikazeBase : InstantSkill
{
/// <summary>
/// No radius or duration keys are set in this damage effect.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 30029,
["_name"] = "kamikaze",
["_description"] = "kamikaze_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1000f,
["_range"] = 15f,
["_target"] = 152,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "kamikadze",
["_trigger"] = "death",
["_cast_sound"] = "skill_electro_splash",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectDamage( new Hashtable()
		{
			 	{"value",7},
			 	{"type",1},
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="Kamikaze"};
		
public static Baseclass _base_class = new Baseclass( typeof(Kamikaze), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
