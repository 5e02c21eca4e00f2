/*
 * Settings for a skill with countdown 5, range 6, one target, a cast sound and two effects (a
 * damage of value 2, type 1, then a shield of value 1 on damage), paired with VacuumEssences in a
 * static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class VacuumEssencesBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30040
		},
		{
			"_name",
			"vacuum_essences"
		},
		{
			"_description",
			"vacuum_essences_desc"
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
			5f
		},
		{
			"_range",
			6f
		},
		{
			"_target",
			64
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
			"vacuum_essences"
		},
		{
			"_trigger",
			"tick"
		},
		{
			"_cast_sound",
			"skill_steal"
		},
		{
			"_effects",
			new ISkillEffect[2]
			{
				new SkillEffectDamage(new Hashtable
				{
					{ "value", 2 },
					{ "type", 1 }
				}),
				new SkillEffectShield(new Hashtable
				{
					{
						"value",
						1
					},
					{
						"field",
						"damage"
					}
				})
			}
		},
		{
			"_item_category",
			"NoCategory"
		},
		{
			"_item_name",
			"VacuumEssences"
		}
	};

    /// <summary>
    /// Static initializers run top to bottom, so _data is filled before this constructor call.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(VacuumEssences), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
