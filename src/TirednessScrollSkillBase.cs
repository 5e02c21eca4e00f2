/*
 * Settings for an AuraSkill with _aura true, range 10, an aura prefab path and one attribute
 * effect of value -20, type 1, on attack_rate, paired with TirednessScrollSkill in a static
 * Baseclass.
 */
using System.Collections;
using UnityEngine;

public class TirednessScrollSkillBase : AuraSkill
{
    /// <summary>
    /// The duration sits at table level as _duration 1, not inside the effect's own table.
    /// </summary>
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			2023
		},
		{
			"_name",
			"Tiredness field"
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
			"Prefubs/Scrolls/TirednessScroll"
		},
		{
			"_item_name",
			"TirednessScrollSkill"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						-20f
					},
					{
						"type",
						1
					},
					{
						"field",
						"attack_rate"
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
    /// Must follow _data, since static initializers run in order and would otherwise pass null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(TirednessScrollSkill), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
