/*
 * Defines an instant tick skill with zero range and zero countdown whose only effect lowers
 * "agr_radius" by 20f. This effect table sets no "duration" key.
 */
using System.Collections;
using UnityEngine;
public class FogScrollSkillBase : InstantSkill
{
/// <summary>
/// Effect tables use {key, value} initializers, which call Hashtable.Add and throw
/// ArgumentException on a repeated key.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 2015,
["_name"] = "Agr radius debuf",
["_description"] = "skill_default_desc",
["_super_class"] = "InstantSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 0f,
["_target"] = 160,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_item_name"]="FogScrollSkill",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",-20f},
			 	{"field","agr_radius"}
		} ),
},
["_item_category"] = "NoCategory"};
		
public static Baseclass _base_class = new Baseclass( typeof(FogScrollSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
