/*
 * Holds an instant tick skill with a 1000f countdown and one target that applies three effects in
 * array order. The first two are speed and attack_rate attributes of value 100, type 1, for
 * duration 100, followed by a damage-over-time on "max_hitpoints" of value 7000, type 1, for
 * duration 1000. All three set "can_be_dispell" to the string "false", and the table reaches the
 * HazardousTranquilizers type through a static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HazardousTranquilizersBase : InstantSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30046,
["_name"] = "hazardous_tranquilizers",
["_description"] = "hazardous_tranquilizers_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1000f,
["_range"] = 0f,
["_target"] = 1,
["_targets_count"] = 1,
["_projectile_speed"] = 25f,
["_icon"] = "hazardous_tranquilizers",
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_item_name"]="HazardousTranquilizers",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
					 	{"value",100 },
						{"type",1 },
						{"duration",100 },
					 	{"field","speed"},
						{"can_be_dispell","false"},
		} ),
		new SkillEffectAttribute( new Hashtable()
		{
					 	{"value",100 },
						{"type",1 },
						{"duration",100 },
					 	{"field","attack_rate"},
						{"can_be_dispell","false"},
		} ),
		new SkillEffectDot( new Hashtable()
		{
					 	{"value",7000 },
						{"type",1 },
						{"duration",1000 },
					 	{"field","max_hitpoints"},
						{"can_be_dispell","false"},
		} ),
},
["_item_category"] = "NoCategory"};
		
public static Baseclass _base_class = new Baseclass( typeof(HazardousTranquilizers), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
