/*
 * Settings for a skill with zero countdown, range and target count and one
 * SkillEffectWalkThruWalls of value 1, radius 0 and duration 15, paired with
 * TeleportationScrollSkill in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class TeleportationScrollSkillBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			2018
		},
		{
			"_name",
			"teleportation buff"
		},
		{
			"_description",
			"telepathy_desc"
		},
		{
			"_super_class",
			"InstantSkill"
		},
		{
			"_aura",
			false
		},
		{
			"_rotate",
			false
		},
		{
			"_countdown",
			0f
		},
		{
			"_range",
			0f
		},
		{
			"_target",
			2
		},
		{
			"_targets_count",
			0
		},
		{
			"_projectile_speed",
			25f
		},
		{
			"_icon",
			"stun"
		},
		{
			"_trigger",
			"tick"
		},
		{
			"_cast_sound",
			string.Empty
		},
		{
			"_item_name",
			"TeleportationScrollSkill"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectWalkThruWalls(new Hashtable
				{
					{
						"value",
						1
					},
					{
						"radius",
						0
					},
					{
						"duration",
						15
					}
				}) }
		},
		{
			"_item_category",
			"NoCategory"
		}
	};

    /// <summary>
    /// Declared after _data so that static initialization, which runs in textual order, supplies a
    /// filled table.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(TeleportationScrollSkill), _data);

    /// <summary>
    /// Hands back the static instance; no Baseclass is built per object.
    /// </summary>
    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
