/*
 * Settings for a skill with a projectile prefab, _rotate true, countdown 17, range 6, one target
 * and one damage effect of value 15, type 1, paired with WallBreaker in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class WallBreakerBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30031
		},
		{
			"_name",
			"wall_breaker"
		},
		{
			"_description",
			"wall_breaker_desc"
		},
		{
			"_super_class",
			"InstantSkill"
		},
		{
			"_projectile_path",
			"Prefubs/Projectiles/WallCrushDust"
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
			17f
		},
		{
			"_range",
			6f
		},
		{
			"_target",
			16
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
			"wall_breaker"
		},
		{
			"_trigger",
			"tick"
		},
		{
			"_cast_sound",
			"skill_electro_splash"
		},
		{
			"_effects",
			new ISkillEffect[1] { new SkillEffectDamage(new Hashtable
				{
					{ "value", 15 },
					{ "type", 1 }
				}) }
		},
		{
			"_item_category",
			"NoCategory"
		},
		{
			"_item_name",
			"WallBreaker"
		}
	};

    /// <summary>
    /// Comes after _data, since static initializers run in declaration order and _data must already
    /// be filled.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(WallBreaker), _data);

    /// <summary>
    /// Returns that static instance rather than a per-object one.
    /// </summary>
    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
