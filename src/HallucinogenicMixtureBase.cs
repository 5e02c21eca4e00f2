/*
 * Describes a ProbabilitySkill fired on "success_attack" with _probability 50, whose single effect
 * is a bash of duration 1. The table is bound to the HallucinogenicMixture type in a shared static
 * Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HallucinogenicMixtureBase : ProbabilitySkill
{
/// <summary>
/// _probability 50 is an int while _range and _countdown are floats. Keep each literal's type when
/// editing, since a boxed value unboxes only to its exact type.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 30039,
["_name"] = "hallucinogenic_mixture",
["_description"] = "hallucinogenic_mixture_desc",
["_super_class"] = "ProbabilitySkill",
["_effect_path"] = "human_power_rifle",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 0f,
["_target"] = 128,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_icon"] = "acid",
["_trigger"] = "success_attack",
["_cast_sound"] = string.Empty,
["_probability"] = 50,
["_effects"]= new ISkillEffect[]
{
		new SkillEffectBash( new Hashtable()
		{
					 	{"duration",1},
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="HallucinogenicMixture"};
		
public static Baseclass _base_class = new Baseclass( typeof(HallucinogenicMixture), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
