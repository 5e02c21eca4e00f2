/*
 * Fills one unit entry in a win dialog from a Baseclass. A clan deploy entry shows the viewer's
 * clan icon with count 1; other entries show the unit's shop icon and the given count.
 */
using UnityEngine;

public class WinDialogUnitItem : BaseGuiElement
{
	public UILabel count;
	public IconInstaller icon;
    public ClanIcon clan_icon;
	private Baseclass baseclass;

	public WinDialogUnitItem() {

	}
	
	public void init(object data, int count) {

        // as yields null when data is not a Baseclass.
        baseclass = data as Baseclass;

        icon.reliativeWidth = 78;
        icon.IconPivot = UIWidget.Pivot.Bottom;
        icon.depth = 2;
        if (baseclass.tag == "clan_deploy")
        {
            clan_icon.icon = Config.app_user.ClanUser.clan_icon;
            this.count.text = "1";
            icon.gameObject.SetActive(false);
           
        }
        else
        {
            icon.SetupIcon(baseclass.shop_icon, Config.gui_manager.icons_atlas);
            this.count.text = count.ToString();
            clan_icon.gameObject.SetActive(false);
        }
	}
}
