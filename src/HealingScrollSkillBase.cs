/*
 * Configures a tick-triggered aura skill with countdown 1f and range 10f. Its only effect heals
 * value 6 with type, radius and duration 0 plus a "level_bonus" of 4, and it is paired with
 * HealingScrollSkill in one shared Baseclass.
 */
using System.Collections;
using UnityEngine;
public class HealingScrollSkillBase : AuraSkill
{
/// <summary>
/// _duration is 0 here, while the other AuraSkill tables set it to 1.
/// </summary>
private static Hashtable _data = new Hashtable()
{
["_id"] = 2021,
["_name"] = "Healing field",
["_description"] = "skill_default_desc",
["_super_class"] = "AuraSkill",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 1f,
["_range"] = 10f,
["_target"] = 2,
["_targets_count"] = 0,
["_projectile_speed"] = 25f,
["_trigger"] = "tick",
["_cast_sound"] = string.Empty,
["_aura_effect_path"] = "Prefubs/Scrolls/HealingScroll",
["_item_name"]="HealingScrollSkill",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectHeal( new Hashtable()
		{
			 	{"value",6},
				{"type",0}, 
			 	{"radius",0},
				{"duration",0},
				{"level_bonus",4},
		} ),
},
["_item_category"] = "NoCategory",
["_duration"] = 0};
		
public static Baseclass _base_class = new Baseclass( typeof(HealingScrollSkill), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
