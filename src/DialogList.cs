/*
 * Maps each listed dialog type to its prefab resource path, so GuiManager can open dialogs by
 * type.
 */
using System.Collections.Generic;

public class DialogList
{
	public static Dictionary<DialogType,string> list;

	static DialogList()
	{
		list = new Dictionary<DialogType, string>() {
            { DialogType.BUY_MANY_DIALOG, "Dialogs/BuyManyDialog" },
            { DialogType.BUY_INVENTORY_SLOTS_DIALOG, "Dialogs/BuyInventoryDialog" }
        };
	}
}
