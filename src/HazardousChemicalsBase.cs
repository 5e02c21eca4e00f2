/*
 * Lays out an instant tick skill with _aura true, range 10f and _target 254. It carries one
 * damage-over-time effect with value 50 on "damage" and no duration key, bound to
 * HazardousChemicals through a static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HazardousChemicalsBase : InstantSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30048,
["_name"] = "hazardous_chemicals",
["_description"] = "hazardous_chemicals_desc",
["_super_class"] = "InstantSkill",
["_aura"] = true,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 10f,
["_target"] = 254,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "chemical_armor",
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_effects"]= new ISkillEffect[]
{
		new SkillEffectDot( new Hashtable()
		{
			 	{"value",50},
			 	{"field","damage"}
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="HazardousChemicals"
};
		
/// <summary>
/// Passing typeof(HazardousChemicals) links the data to that type, so renaming the type means
/// changing this argument too.
/// </summary>
public static Baseclass _base_class = new Baseclass( typeof(HazardousChemicals), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
