/*
 * Describes an instant skill triggered on "birth" with a 100f countdown and range 0.1f that casts
 * "skill_railgun" with a railgun projectile path. It applies one invisibility effect of duration 8
 * and is exposed through a static Baseclass for HolographicDisguise.
 */
using System.Collections;
using UnityEngine;
public class HolographicDisguiseBase : InstantSkill
{
private static Hashtable _data = new Hashtable()
{
["_id"] = 30049,
["_name"] = "holographic_disguise",
["_description"] = "holographic_disguise_desc",
["_super_class"] = "InstantSkill",
["_projectile_path"] = "Prefubs/Projectiles/human_railgun",
["_aura"] = false,
["_rotate"] = false,
["_countdown"] = 100f,
["_range"] = 0.1f,
["_target"] = 1,
["_targets_count"] = 1,
["_projectile_speed"] = 25f,
["_icon"] = "holographic_disguise",
["_trigger"] = "birth",
["_cast_sound"] = "skill_railgun",
["_effects"]= new ISkillEffect[]
{
		new SkillEffectInvisibility( new Hashtable()
		{
					 	{"duration",8 },
		} ),
},
["_item_category"] = "NoCategory",
["_item_name"]="HolographicDisguise"};
		
/// <summary>
/// Static initializers run top to bottom, so _data is filled in before this constructor call.
/// </summary>
public static Baseclass _base_class = new Baseclass( typeof(HolographicDisguise), _data); 
public override Baseclass base_class{ get{ return _base_class; } }
}
