/*
 * Declares the catalog entry for a single-target attacking scroll. The static table gives its
 * skill id, crosshair and shop fields. A create action pairs a gold item of -5 with one
 * SuppressionScroll item, and the Baseclass built from the table and the type SuppressionScroll is
 * shared through base_class.
 */
using System.Collections;
using ProtoBuf;

[System.Serializable]
public class SuppressionScrollBase : SkillScrollBase {
	private static Hashtable _data = new Hashtable() {
		{"_id", 10008},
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
		{"_target", "single"},
		{"_name", "suppression_scroll"},
		{"_shop_icon", "UpgradeScroll"},
		{"_description", "suppression_scroll_desc"},
		{"_skill", 2016},
		{"_shoppable", false},
		{"_crosshair", "spell_cursor_2"},
		{"_costs", new RewardData(new Hashtable() {
			{"create", new RewardAction(new RewardRoll(0, new RewardItem("gold", -5, 0, 0),
				new RewardItem("SuppressionScroll", 1, 0, 0)))},
		})},
		{"_item_name", "SuppressionScroll"},
	};
	/// <summary>
	/// The Baseclass is created once per type; base_class hands out this same object.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(SuppressionScroll), _data);
	public override Baseclass base_class {
		get {return _base_class;}
	}
}
