/*
 * Settings for a skill with range 1, one target and no _effects entry, only a _fake_effect text
 * key, paired with the Teleport type in a static Baseclass.
 */
using System.Collections;
using UnityEngine;

public class TeleportBase : InstantSkill
{
    private static Hashtable _data = new Hashtable
	{
		{
			"_id",
			30027
		},
		{
			"_name",
			"teleport"
		},
		{
			"_description",
			"teleport_desc"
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
			0f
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
			"teleport"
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
			"_fake_effect",
			"skill_dialog_effect_teleport"
		},
		{
			"_item_category",
			"NoCategory"
		},
		{
			"_item_name",
			"Teleport"
		}
	};

    /// <summary>
    /// Static initializers run in declaration order, so _data is already filled when this runs.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(Teleport), _data);

    public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
