/*
 * Defines a skill's settings as a static hashtable, including two attribute effects, value -7 on
 * range and 11 on attack_aoe, each with duration 1000, and pairs it with the Shotgun type in one
 * Baseclass.
 */
using System.Collections;
using UnityEngine;

public class ShotgunBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30052
		},
		{
			"_name",
			"shotgun"
		},
		{
			"_description",
			"shotgun_desc"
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
			"shotgun"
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
						-7f
					},
					{
						"type",
						0
					},
					{
						"field",
						"range"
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
				new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						11
					},
					{
						"type",
						0
					},
					{
						"field",
						"attack_aoe"
					},
					{
						"duration",
						1000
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
			"Shotgun"
		}
	};

    /// <summary>
    /// Must stay below _data: static initializers run in textual order, so if it were moved above,
    /// the constructor would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(Shotgun), _data);

    /// <summary>
    /// Returns the one static Baseclass; nothing is built per instance here.
    /// </summary>
    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
