/*
 * Settings for an AuraSkill with _aura false, countdown 15, range 10 and one attribute effect of
 * value -100, type 1, on range, lasting 15, paired with TurretSuppression in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class TurretSuppressionBase : AuraSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30036
		},
		{
			"_name",
			"turret_suppression"
		},
		{
			"_description",
			"turret_suppression_desc"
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
			15f
		},
		{
			"_range",
			10f
		},
		{
			"_target",
			8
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
			"armor_aura"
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
			"TurretSuppression"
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
						"field",
						"range"
					},
					{
						"duration",
						15
					}
				}) }
		}
	};

    /// <summary>
    /// Placed after _data so that static initialization, which runs in declaration order, passes a
    /// filled table.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(TurretSuppression), _data);

    /// <summary>
    /// Returns the static instance, not one built per object.
    /// </summary>
    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
