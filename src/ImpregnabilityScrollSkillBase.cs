/*
 * Registers a tick-triggered aura skill with _aura true and range 10f whose one attribute effect
 * raises "armor" by 20 with type 1 and no duration key. The table is paired with
 * ImpregnabilityScrollSkill in one static Baseclass.
 */
using System.Collections;
using UnityEngine;
public class ImpregnabilityScrollSkillBase : AuraSkill
{
/// <summary>
/// Effect value 20 is an int here, while the DestroyerScroll armor effect uses -20f.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 2017,
["_name"] = "Impregnability field",
["_description"] = "skill_default_desc",
["_super_class"] = "AuraSkill",
["_aura"] = true,
["_rotate"] = false,
["_countdown"] = 0f,
["_range"] = 10f,
["_target"] = 2,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_aura_effect_path"] = "Prefubs/Scrolls/ImpregnabilityScroll",
["_item_name"]="ImpregnabilityScrollSkill",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectAttribute( new Hashtable()
		{
			 	{"value",20},
				{"type",1},
			 	{"field","armor"}
		} ),
},
["_item_category"] = "NoCategory",
["_duration"] = 1};
		
public static Baseclass _base_class = new Baseclass( typeof(ImpregnabilityScrollSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
