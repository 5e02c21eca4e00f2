/*
 * Fills the building info dialog for a gun: after the base parameters, it adds a damage bar
 * running from the current to the next and maximum levels, and rows for attack rate, range in
 * tiles and single-target or area attack type.
 */
using UnityEngine;

public class GunBuildingInfo : GenericBuildingInfo
{
	public GunBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class) : base(dialog, base_class) {}

    public override void set_param()
    {
		base.set_param();

		dialog.setup_bar(null, LanguageManager.get_key("unit_info_dialog_attack"), base_class.damage, next_level_baseclass.damage, 0f, max_level_baseclass.damage, "icon_damage");
		dialog.setup_param(dialog.pararm1, LanguageManager.get_key("unit_info_dialog_attack_rate"), LanguageManager.get_key("unit_info_dialog_attack_per_second", new object[] { base_class.attack_rate.ToString() }));
		dialog.setup_param(dialog.pararm2, LanguageManager.get_key("unit_info_dialog_attack_range"), LanguageManager.get_key("unit_info_dialog_range_tiles", new object[] { base_class.range.ToString() }));
		dialog.setup_param(dialog.pararm3, LanguageManager.get_key("unit_info_dialog_attack_type"), base_class.attack_aoe > 0 ? LanguageManager.get_key("unit_info_dialog_attack_type_aoe") : LanguageManager.get_key("unit_info_dialog_attack_type_single"));

		// Moves the description down to y -156, below the added rows.
		dialog.description_label.cachedTransform.localPosition = new Vector3(dialog.description_label.cachedTransform.localPosition.x, -156, 0);
	}
}
