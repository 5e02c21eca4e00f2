/*
 * Defines an instant skill started on "start_attack" with _rotate true, _casting_time 1f, range
 * 15f and a 1000f countdown. It applies four non-dispellable attribute effects for duration 1000
 * in array order: speed -1000f with its own "target" of 1, damage 50, attack_aoe 100, and range
 * 40. Only the first three set type 1, since the range effect has no type key. The table reaches
 * HowitzerGun through a shared static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HowitzerGunBase : InstantSkill
{
private static Hashtable _data = new Hashtable(){
["_id"] = 30057,
["_name"] = "howitzer_gun",
["_description"] = "howitzer_gun_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = true,
["_countdown"] = 1000f,
["_range"] = 15f,
["_target"] = 504,
["_targets_count"] = 1,
["_projectile_speed"] = 25f,
["_icon"] = "thunder_ram",
["_trigger"] = "start_attack",
["_cast_sound"] = string.Empty,
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",-1000f},
			 	{"type",1},
			 	{"field","speed"},
			 	{"duration",1000},
				{"target",1},
				{"can_be_dispell","false"},
		} ),
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",50},
			 	{"type",1},
			 	{"field","damage"},
			 	{"duration",1000},
				{"can_be_dispell","false"},
		} ),
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",100},
			 	{"type",1},
			 	{"field","attack_aoe"},
			 	{"duration",1000},
				{"can_be_dispell","false"},
		} ),
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",40},
			 	{"field","range"},
			 	{"duration",1000},
				{"can_be_dispell","false"},
		} ),
},
["_casting_time"] = 1f,
["_item_category"] = "NoCategory",
["_item_name"]="HowitzerGun"};
		
public static Baseclass _base_class = new Baseclass( typeof(HowitzerGun), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
