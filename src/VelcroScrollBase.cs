/*
 * Declares the velcro scroll, an aoe attacking scroll with skill 2024, a duration of 15 and
 * crosshair spell_cursor_3. Its create action sets a gold item of -59 beside one VelcroScroll
 * item. The static table and the type VelcroScroll make one Baseclass shared through base_class.
 */
using System.Collections;
using ProtoBuf;

[System.Serializable]
public class VelcroScrollBase : SkillScrollBase {
	/// <summary>
	/// Keys follow the same set as the tiredness scroll table; only ids, names, icon, skill,
	/// crosshair and gold amount differ.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 10014},
		{"_damage", 0f},
		{"_attack_rate", 0f},
		{"_hitpoints", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_armor", 0f},
		{"_editor_category", "scrolls"},
		{"_item_category", "inventory"},
		{"_super_class", "SkillScrollBase"},
		{"_shop_department", "scrolls"},
		{"_stack", 1},
		{"_tag", "scroll"},
		{"_race", "common"},
		{"_sort_id", 10000},
		{"_type", "attacking"},
		{"_target", "aoe"},
		{"_name", "velcro_scroll"},
		{"_shop_icon", "{0}/images/icons/relic_velcro.png"},
		{"_description", "velcro_scroll_desc"},
		{"_skill", 2024},
		{"_duration", 15},
		{"_shoppable", false},
		{"_crosshair", "spell_cursor_3"},
		{"_costs", new RewardData(new Hashtable() {
			{"create", new RewardAction(new RewardRoll(0, new RewardItem("gold", -59, 0, 0),
				new RewardItem("VelcroScroll", 1, 0, 0)))},
		})},
		{"_item_name", "VelcroScroll"},
	};
	/// <summary>
	/// Placed after _data because static initializers run in text order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(VelcroScroll), _data);
	public override Baseclass base_class {
		get {return _base_class;}
	}
}
