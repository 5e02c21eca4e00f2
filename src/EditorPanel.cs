/*
 * Toolbar for the level editor: opens the shop, a unit picker and a placeholder test dialog,
 * starts editor save and load, and switches the user's race. Selecting a unit closes every dialog
 * and puts the field into deploy mode with that unit.
 */
using UnityEngine;
using System.Collections;

public class EditorPanel : BaseGuiElement
{
	public UIButtonMessage buildings;
	public UIButtonMessage units;
	public UIButtonMessage attack;
	public UIButtonMessage save;
	public UIButtonMessage load;
    public UIButtonMessage swtich_race;
	public override void Start()
	{
		setup_button(buildings,"on_shop");
		setup_button(units,"on_units");
		setup_button(attack,"on_test");
		setup_button(load,"on_load");
		setup_button(save,"on_save");
        // The race button's label shows the current race string.
        setup_button(swtich_race, "on_swtich_race", Config.app_user.race, "text");
	}

    void on_swtich_race()
    {
        // Flips between the two races; any other stored value becomes "human".
        Config.app_user.race = Config.app_user.race == "human" ? "gallar" : "human";
        // Re-running setup refreshes the button label with the new race.
        setup_button(swtich_race, "on_swtich_race", Config.app_user.race, "text");
    }
	void on_shop()
	{
		ShopDialog.show_dialog(null);
	}

	void on_load()
	{
		MonoSingleton<EditorManager>.Instance.start_load();
	}

	void on_save()
	{
		MonoSingleton<EditorManager>.Instance.start_save();
	}

	void on_units()
	{
		// UnitSelectDialog reads these keys: title, description, the cell prefab, the owner
		// object, and the callback it invokes with the chosen unit class.
		Hashtable data = new Hashtable();
		data.Add("title","Units");
		data.Add("description","Select unit to deploy");
		data.Add("on_select",new BaseclassCallbackDelegate(on_select));
		data.Add("prefab",ResourcesManager.GetPrefab("UIItems/UpgradeUnitCell"));
		data.Add("object",this);
		UnitSelectDialog.show_dialog(data);
	}

	void on_select(Baseclass bc)
	{
		Config.gui_manager.close_all_dialogs();
		// Arms the field's deploy tool with the chosen class so the next field taps place that
		// unit.
		Config.field.set_tool("deploy_tool",bc,null);
	}

	void on_test()
	{
		Hashtable data = new Hashtable();
		data.Add("title","Test map");
		data.Add("text","Comming soon");
		AlertDialog.show_dialog(data);
	}
}
