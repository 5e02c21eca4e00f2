/*
 * Sets up a tick-triggered aura skill with range 10f whose single invisibility effect lasts
 * duration 1, using the InvisibilityScroll aura prefab path. It binds the table to
 * InvisibilityMaskSkill through a static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class InvisibilityMaskSkillBase : AuraSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30035,
["_name"] = "Invisibility Mask field",
["_description"] = "skill_default_desc",
["_super_class"] = "AuraSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 10f,
["_target"] = 2,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_aura_effect_path"] = "Prefubs/Scrolls/InvisibilityScroll",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectInvisibility( new Hashtable()
		{
			 	{"duration",1 }
		} ),
},
["_item_category"] = "NoCategory",
["_duration"] = 1,
["_item_name"]="InvisibilityMaskSkill"};
		
/// <summary>
/// Stored in a static field, so it is built once and reused by every instance's base_class.
/// </summary>
public static Baseclass _base_class = new Baseclass( typeof(InvisibilityMaskSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
