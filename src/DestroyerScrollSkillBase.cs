/*
 * Describes a tick-triggered aura skill as a static key-value table and pairs it with the
 * DestroyerScrollSkill type in one shared Baseclass. Its single attribute effect applies value
 * -20f to the "armor" field for duration 15.
 */
using System.Collections;
using UnityEngine;
public class DestroyerScrollSkillBase : AuraSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 2026,
["_name"] = "Destroyer field",
["_description"] = "skill_default_desc",
["_super_class"] = "AuraSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 10f,
["_target"] = 24,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_aura_effect_path"] = "Prefubs/Scrolls/DestroyerScroll",
["_item_name"]="DestroyerScrollSkill",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",-20f},
			 	{"field","armor"},
			 	{"duration",15}
		} ),
},
["_item_category"] = "NoCategory",
["_duration"] = 1};
		
/// <summary>
/// This field is declared after _data because static initializers run in textual order. Swapping
/// the two declarations would pass null here.
/// </summary>
public static Baseclass _base_class = new Baseclass( typeof(DestroyerScrollSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
