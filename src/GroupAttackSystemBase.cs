/*
 * Configures an instant tick skill with _aura set to true and zero range. Its one attribute effect
 * sets "damage" with value 1.5f and type 1 and no duration, exposed through a static Baseclass for
 * GroupAttackSystem.
 */
using System.Collections;
using UnityEngine;
public class GroupAttackSystemBase : InstantSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30056,
["_name"] = "group_attack_system",
["_description"] = "group_attack_system_desc",
["_super_class"] = "InstantSkill",
["_aura"] = true,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 0f,
["_target"] = 1,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "group_attack_system",
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",1.5f},
			 	{"type",1 },
				{"field","damage"},
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="GroupAttackSystem"};
		
/// <summary>
/// Created once when the class is first initialized and reused afterward.
/// </summary>
public static Baseclass _base_class = new Baseclass( typeof(GroupAttackSystem), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
