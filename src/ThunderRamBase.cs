/*
 * Settings for a skill with _rotate true, countdown 8, range 20, one target, a cast sound and an
 * effect prefab, plus a damage effect of value 150 and radius 0, paired with ThunderRam in a
 * static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class ThunderRamBase : InstantSkill
{
    /// <summary>
    /// The effect is given as a class name in _effect_class plus a plain data table, not as a built
    /// effect object in _effects.
    /// </summary>
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30016
		},
		{
			"_name",
			"thunder_ram"
		},
		{
			"_description",
			"thunder_ram_desc"
		},
		{
			"_super_class",
			"InstantSkill"
		},
		{
			"_effect_path",
			"Prefubs/Skills/small_rocket_explosion"
		},
		{
			"_aura",
			false
		},
		{
			"_rotate",
			true
		},
		{
			"_countdown",
			8f
		},
		{
			"_range",
			20f
		},
		{
			"_target",
			24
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
			"thunder_ram"
		},
		{
			"_trigger",
			"tick"
		},
		{
			"_cast_sound",
			"attack_tank"
		},
		{
			"_effect_class",
			"SkillEffectDamage"
		},
		{
			"_effect_data",
			new Hashtable
			{
				{
					"value",
					150
				},
				{
					"radius",
					0
				}
			}
		},
		{
			"_item_category",
			"NoCategory"
		},
		{
			"_item_name",
			"ThunderRam"
		}
	};

    public static Baseclass _base_class = new Baseclass(typeof(ThunderRam), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
