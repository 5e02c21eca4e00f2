/*
 * Keeps a scroll skill's settings in a static hashtable: an effect prefab path, zero countdown,
 * range and target count, and one attribute effect of value 5 on speed, paired with
 * SpeedScrollSkill in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class SpeedScrollSkillBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			2012
		},
		{
			"_name",
			"Speed buf"
		},
		{
			"_description",
			"skill_default_desc"
		},
		{
			"_super_class",
			"InstantSkill"
		},
		{
			"_effect_path",
			"Prefubs/Skills/effect_bash_b"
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
			0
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
			"_item_name",
			"SpeedScrollSkill"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectAttribute(new Hashtable
				{
					{
						"value",
						5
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
    /// Initialized after _data because static initializers run top to bottom; swapping them would
    /// pass null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(SpeedScrollSkill), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
