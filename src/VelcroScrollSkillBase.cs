/*
 * Settings for an AuraSkill with _aura false, range 10, an aura prefab path and one attribute
 * effect of value -100, type 1, on speed, paired with VelcroScrollSkill in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class VelcroScrollSkillBase : AuraSkill
{
    /// <summary>
    /// Two durations are set: 15 inside the speed effect and _duration 1 at table level.
    /// </summary>
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			2024
		},
		{
			"_name",
			"Velcro field"
		},
		{
			"_description",
			"skill_default_desc"
		},
		{
			"_super_class",
			"AuraSkill"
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
			10f
		},
		{
			"_target",
			128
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
			"_trigger",
			"tick"
		},
		{
			"_cast_sound",
			string.Empty
		},
		{
			"_aura_effect_path",
			"Prefubs/Scrolls/VelcroScroll"
		},
		{
			"_item_name",
			"VelcroScrollSkill"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						-100f
					},
					{
						"type",
						1
					},
					{
						"radius",
						0
					},
					{
						"field",
						"speed"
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
		},
		{
			"_duration",
			1
		}
	};

    /// <summary>
    /// Declared after _data because static initializers run in textual order; if they were swapped,
    /// this would get null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(VelcroScrollSkill), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
