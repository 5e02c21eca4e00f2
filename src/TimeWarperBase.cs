/*
 * Settings for a skill with _aura true, range 25, zero countdown and target count, and one
 * attribute effect of value 50, type 1, on speed, paired with TimeWarper in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class TimeWarperBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30010
		},
		{
			"_name",
			"time_warp"
		},
		{
			"_description",
			"time_warp_desc"
		},
		{
			"_super_class",
			"InstantSkill"
		},
		{
			"_aura",
			true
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
			25f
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
			"time_warper"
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
			"TimeWarper"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						50
					},
					{
						"type",
						1
					},
					{
						"field",
						"speed"
					}
				}) }
		},
		{
			"_item_category",
			"NoCategory"
		}
	};

    /// <summary>
    /// Relies on _data being set first, which holds because static initializers run in textual
    /// order.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(TimeWarper), _data);

    /// <summary>
    /// Returns the same static instance for every call.
    /// </summary>
    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
