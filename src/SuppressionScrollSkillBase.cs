/*
 * Settings for a skill with range 5, one target, zero countdown and one SkillEffectBash of value
 * 0, radius 0 and duration 15, paired with SuppressionScrollSkill in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class SuppressionScrollSkillBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			2016
		},
		{
			"_name",
			"suppression"
		},
		{
			"_description",
			"stun_desc"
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
			5f
		},
		{
			"_target",
			32
		},
		{
			"_targets_count",
			1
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
			"SuppressionScrollSkill"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectBash(new Hashtable
				{
					{
						"value",
						0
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
    /// Built from _data, which its earlier declaration initializes first; reversing the two would
    /// hand the constructor null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(SuppressionScrollSkill), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
