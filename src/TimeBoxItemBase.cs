/*
 * Declares a scroll-category inventory item of type object_powerup with aoe targeting. Its static
 * table carries a duration, a stage length of 3600 and a create action with a gold item of -1. The
 * table is wrapped with the type TimeBoxItem in a Baseclass that every instance shares.
 */
using System.Collections;
using ProtoBuf;

[System.Serializable]
public class TimeBoxItemBase : SkillScrollBase {
	/// <summary>
	/// This table sets neither _skill nor _crosshair. A Hashtable lookup of an absent key yields
	/// null rather than throwing.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 10023},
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
		{"_sort_id", 9999},
		{"_type", "object_powerup"},
		{"_target", "aoe"},
		{"_name", "time_box"},
		{"_shop_icon", "{0}/images/icons/relic_timebox.png"},
		{"_description", "time_box_desc"},
		{"_duration", 15},
		{"_stage_length", 3600},
		{"_shoppable", false},
		{"_costs", new RewardData(new Hashtable() {
			{"create", new RewardAction(new RewardRoll(0, new RewardItem("gold", -1, 0, 0),
				new RewardItem("TimeBoxItem", 1, 0, 0)))},
		})},
		{"_item_name", "TimeBoxItem"},
	};
	/// <summary>
	/// One shared Baseclass per type, reached through base_class.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(TimeBoxItem), _data);
	public override Baseclass base_class {
		get {return _base_class;}
	}
}
