using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a tabbed rating view with friends, players and clans tabs, indexed 0 to 2 for both the
/// buttons and the panels. On desktop all three tabs are set up and friends opens first. On mobile
/// the friends tab is hidden and players opens first.
/// </summary>
public class RatingDialog : TabDialog<RatingDialog> 
{
    public RatingFriendsPanel friends_panel;
    public RatingTopPanel players_panel;
    public RatingClansTournament clans_panel;

    public UILabel title;

    public static string get_prefab_path() {
        return "Dialogs/RatingDialog";
    }

    public override void init_dialog(Hashtable param)
    {
        title.text = LanguageManager.get_key("rating_dialog_title");
        setup_button(close_btn, "close");

        SettupPanels();
    }

    private void SettupPanels()
    {
        if (!Config.is_mobile)
        {
            SettupButtons();
            on_friends_tab();
        }
        else
        {
            // Shifts the tabs left: players takes the friends tab's spot and clans takes players'
            // old spot, so no gap remains where the hidden tab was.
            Vector3 coord = tabs_btns[1].gameObject.transform.localPosition;
            tabs_btns[1].gameObject.transform.localPosition = tabs_btns[0].gameObject.transform.localPosition;
            tabs_btns[2].gameObject.transform.localPosition = coord;
            SettupButtons();
            tabs_btns[0].gameObject.SetActive(false);
            on_players_tab();
        }
    }
    
    private void SettupButtons()
    {
        setup_button(tabs_btns[0], "on_friends_tab", LanguageManager.get_key("rating_dialog_friends_tab"), "text");
        setup_button(tabs_btns[1], "on_players_tab", LanguageManager.get_key("rating_dialog_players_tab"), "text");
        setup_button(tabs_btns[2], "on_clans_tab", LanguageManager.get_key("rating_dialog_clans_tab"), "text");
    }
    
    public void on_players_tab()
    {
        // The players and clans panels are re-initialized each time their tab is chosen; the
        // friends panel is not.
        players_panel.init();
        show_tab(1);
        set_active_btn(1);
    }

    public void on_clans_tab()
    {
        clans_panel.init();
        show_tab(2);
        set_active_btn(2);
    }
    
    public void on_friends_tab()
    {
        show_tab(0);
        set_active_btn(0);
    }
}
