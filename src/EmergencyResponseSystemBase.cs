/*
 * Holds the settings of an instant skill fired by the "damage_recieved" trigger, with a 1000f
 * countdown and one dodge effect of value 100 lasting 3. It exposes them through a Baseclass
 * shared by every instance.
 */
using System.Collections;
using UnityEngine;
public class EmergencyResponseSystemBase : InstantSkill
{
/// <summary>
/// The ["key"] = value form calls the Hashtable indexer, so a repeated key silently replaces the
/// earlier value instead of throwing.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 30050,
["_name"] = "emergency_response_system",
["_description"] = "emergency_response_system_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1000f,
["_range"] = 0f,
["_target"] = 1,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "emergency_response_system",
["_trigger"] = "damage_recieved",
["_cast_sound"] = "skill_electro_splash",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectDodgeHit( new Hashtable()
		{
					 	{"value",100},
					 	{"duration",3}
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="EmergencyResponseSystem"};
		
public static Baseclass _base_class = new Baseclass( typeof(EmergencyResponseSystem), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
