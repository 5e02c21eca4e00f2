/*
 * Shows one attack result: stars, signed rating, destruction percent, attacker name and, when the
 * attacker is in a clan, the clan name and icon. Tapping the row opens a user popup for the
 * attacker.
 */
using P31;

public class NewBattleDialogItem : BaseGuiElement
{
    public UILabel      destroy_percent;
    public UILabel      rating;
	public UILabel		clan_name;
	public UILabel		attacker_name;

	public UIButtonMessage btn_show_popup;

    public UISprite[]   stars;
    public ClanIcon     clan_icon;

    AttackListItemBase _attack;

    public void init(AttackListItemBase item)
    {
        _attack = item;

        stars_setup(_attack.Stars);

        // Zero and above show in green with a plus sign, e.g. +12; negatives show in red, e.g. -5.
        string color = (_attack.Rating >= 0) ? "[00ff00]" : "[ff0000]";
        string  value = (_attack.Rating >= 0) 
            ? "+" + _attack.Rating.ToString() 
            : _attack.Rating.ToString();

        rating.text           = color + value;
        destroy_percent.text  = item.Buildings + "%";

        // Clan widgets are only switched on here, never off, so without a clan they stay as the
        // prefab left them.
        if (item.AttackerClanId > 0)
        {
            clan_name.text         = item.ClanName;
            clan_icon.icon         = item.ClanIcon;

            clan_name.gameObject.SetActive(true);
            clan_icon.gameObject.SetActive(true);
        }

        attacker_name.text = item.Title;

        setup_button(btn_show_popup, "on_show_popup");
    }

	#region Show_popup
	private void on_show_popup()
	{
		var user = new User();
		user.user_id = _attack.AttackerNetworkId;
		user.clan_id = _attack.AttackerClanId;
		UserPopup.show_at(this.transform, user, on_user_action);
	}
	
	private void on_user_action(string cmd)
	{
		if (cmd == "view_user")
		{
			Config.gui_manager.close_all_dialogs();
		}
	}
	#endregion

    /// <summary>
    /// 0 lights no star, 1 lights only the first, 2 lights the second and third but not the first,
    /// and 3 or more lights all three.
    /// </summary>
    private void stars_setup(int stars_count)
    {
        stars[0].spriteName = (stars_count != 2 && stars_count > 0) ?
            "star_small_active" : "star_small_pasive";
        stars[1].spriteName = (stars_count >= 2) ?
            "star_small_active" : "star_small_pasive";
        stars[2].spriteName = (stars_count >= 2) ?
            "star_small_active" : "star_small_pasive";

        stars[0].MakePixelPerfect();
        stars[1].MakePixelPerfect();
        stars[2].MakePixelPerfect();
    }
}
