/*
 * Settings for a skill with countdown 1000, range 1 and two effects lasting 1000 (an attribute of
 * value -75, type 1, on max_hitpoints, and a dodge-hit of value 80), paired with WaveShifters in a
 * static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class WaveShiftersBase : InstantSkill
{
    /// <summary>
    /// Both effects set can_be_dispell to the string "false", and this table gives no
    /// _item_category entry.
    /// </summary>
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30044
		},
		{
			"_name",
			"wave_shifters"
		},
		{
			"_description",
			"wave_shifters_desc"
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
			1000f
		},
		{
			"_range",
			1f
		},
		{
			"_target",
			1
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
			"wave_shifters"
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
			"_effects",
			new ISkillEffect[2]
			{
				new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						-75f
					},
					{
						"type",
						1
					},
					{
						"field",
						"max_hitpoints"
					},
					{
						"duration",
						1000
					},
					{
						"can_be_dispell",
						"false"
					}
				}),
				new SkillEffectDodgeHit(new Hashtable
				{
					{
						"duration",
						1000
					},
					{
						"value",
						80
					},
					{
						"radius",
						0
					},
					{
						"can_be_dispell",
						"false"
					}
				})
			}
		},
		{
			"_item_name",
			"WaveShifters"
		}
	};

    /// <summary>
    /// Follows _data so the table is built first, as static initializers run in textual order.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(WaveShifters), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
