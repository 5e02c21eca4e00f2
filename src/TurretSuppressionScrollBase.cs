/*
 * Declares the turret suppression scroll, an aoe attacking scroll tied to skill 30036 with
 * crosshair spell_cursor_3 and a duration of 15. The create action combines a gold item of -10
 * with one TurretSuppressionScroll item. The table is bound to that type in one static Baseclass
 * exposed through base_class.
 */
using System.Collections;
using ProtoBuf;

[System.Serializable]
public class TurretSuppressionScrollBase : SkillScrollBase {
	/// <summary>
	/// _item_name equals the item name inside the create action.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 10025},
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
		{"_name", "turret_suppression_scroll"},
		{"_shop_icon", "{0}/images/icons/relic_suppression.png"},
		{"_description", "turret_suppression_desc"},
		{"_skill", 30036},
		{"_duration", 15},
		{"_shoppable", false},
		{"_crosshair", "spell_cursor_3"},
		{"_costs", new RewardData(new Hashtable() {
			{"create", new RewardAction(new RewardRoll(0, new RewardItem("gold", -10, 0, 0),
				new RewardItem("TurretSuppressionScroll", 1, 0, 0)))},
		})},
		{"_item_name", "TurretSuppressionScroll"},
	};
	/// <summary>
	/// Created once, after _data, and returned unchanged by base_class for every instance.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(TurretSuppressionScroll), _data);
	public override Baseclass base_class {
		get {return _base_class;}
	}
}
