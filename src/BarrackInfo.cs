/*
 * Extends the building info dialog for barracks by listing, as icon items with tooltips, the units
 * that the next level produces but the current level does not. It reads the "_units_produce"
 * arrays of the current and next-level base classes. For each new unit it resolves a Baseclass and
 * adds one BarrackUnits item to the dialog's container. It then repositions the container and
 * moves the description below it.
 */
using System;
using System.Linq;
using UnityEngine;

public class BarrackInfo : GenericBuildingInfo {
	private string new_unit;
	
	public BarrackInfo(BuildingInfoDialog dialog, Baseclass base_class) : base(dialog, base_class) {
	}
	
	public override void set_param() {
		base.set_param();
		// The shared info is still filled in by base.set_param. The unit list is added only when
		// an upgrade exists.
		if (!dialog.has_upgrade) {
			return;
		}
		dialog.desc_title.text = LanguageManager.get_key("building_info_dialog_barrack");
		var itemprefab = ResourcesManager.GetPrefab("UIItems/BarrackUnits") as GameObject;
		string[] array = next_level_baseclass.get_param<string[]>("_units_produce");
		string[] units = base_class.get_param<string[]>("_units_produce");
		if (array.Length > 0) {
			foreach (string s in array) {
				// Only newly unlocked units are shown. For example, if the current level produces
				// a and b and the next produces a, b and c, only c is added.
				if (units.Contains(s))
				{
					continue;
				}
				Baseclass baseclass = ObjectBase.class_baseclass_from_name(s);
				// Names with no matching class are skipped and get no item.
				if (baseclass == null) {
					continue;
				}
				GameObject obj = NGUITools.AddChild(dialog.items_container.gameObject, itemprefab);
				var component = obj.GetComponent<BarrackUnits>();
				var tooltipTarget = component.setup_tooltip(component.gameObject, LanguageManager.get_key(baseclass.name));
				// setup_tooltip returns null on mobile, so the margin is set only when a tooltip
				// exists.
				if (tooltipTarget != null) {
					tooltipTarget.margin.z = -30f;
				}
				component.init(baseclass);
			}
		}
		// Reposition lays out the added items. The description is then moved to y -160, below the
		// unit row.
		dialog.items_container.Reposition();
		dialog.description_label.cachedTransform.localPosition = new Vector3(dialog.description_label.cachedTransform.localPosition.x, -160f, 0f);
	}
}
