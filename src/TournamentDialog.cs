/*
 * Loads the current tournament and shows its conditions, prize table, end countdown and ranked
 * player list. init_dialog hides the dialog and sets is_loading before starting the load, and show
 * does nothing while the object is inactive. The dialog therefore appears only when on_loaded
 * reactivates it and calls show. on_loaded then adds one list item per user, lays out the grid,
 * resets the scroll view and fills the player's own row. Update rewrites the countdown every
 * frame.
 */
using System.Collections;
using UnityEngine;

public class TournamentDialog : GenericBaseDialog<TournamentDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/TournamentDialog";
    }

    public UILabel          title;
    public UILabel          conditions_title;
    public UILabel          conditions_text;
    public UILabel          end_time_label;
    public UILabel          prize_title;
    public UILabel          prize_1;
    public UILabel          prize_2;
    public UILabel          prize_3;
    public UILabel          prize_4;
    public UILabel          prize_5;
    public UILabel          prize_1_value;
    public UILabel          prize_2_value;
    public UILabel          prize_3_value;
    public UILabel          prize_4_value;
    public UILabel          prize_5_value;
    public UIButtonMessage  close_btn;
    public TournamentListItem player_item;
    public UIGrid            grid;
    public UIScrollView     view;

    public override void init_dialog(Hashtable param)
    {
        // Keeps the dialog invisible until the tournament data arrives.
        gameObject.SetActive(false);
        is_loading = true;
        player_item.gameObject.SetActive(false);
        TournamentManager.load_tournament(on_loaded);
        setup_button(close_btn, "close");
        end_time_label.text         = LanguageManager.get_key("tournament_dialog_end_time_text", StringHelper.seconds_to_time(TournamentManager.seconds_left, 2));
        conditions_title.text       = LanguageManager.get_key("tournament_dialog_condition_title");
        // These labels read TournamentManager.active_tournament immediately rather than in
        // on_loaded, so "desc" and "name" must already hold strings or the casts throw.
        conditions_text.text        = LanguageManager.get_key((string)TournamentManager.active_tournament["desc"]);
        prize_title.text            = LanguageManager.get_key("tournament_dialog_prize");
        title.text                  = LanguageManager.get_key("tournament_dialog_title", LanguageManager.get_key((string)TournamentManager.active_tournament["name"]));

        prize_1_value.text          = TournamentManager.get_reward_for_place(1).ToString();
        prize_2_value.text          = TournamentManager.get_reward_for_place(2).ToString();
        prize_3_value.text          = TournamentManager.get_reward_for_place(3).ToString();
        prize_4_value.text          = TournamentManager.get_reward_for_place(4).ToString();
        // The fifth prize row shows the reward for place 11, not place 5.
        prize_5_value.text          = TournamentManager.get_reward_for_place(11).ToString();
    }

    public void Update()
    {
        // When the tournament stops being active, the countdown switches to the end text.
        if(TournamentManager.tournament_active)
            end_time_label.text = LanguageManager.get_key("tournament_dialog_end_time_text", StringHelper.seconds_to_time(TournamentManager.seconds_left, 2));
        else
            end_time_label.text = LanguageManager.get_key("tournament_dialog_end_text");
    }

    public override void show()
    {
        // Blocks showing until on_loaded has reactivated the object.
        if(!gameObject.activeSelf)
            return;
        base.show();
    }

    void on_loaded()
    {
        gameObject.SetActive(true);
        is_loading = false;
        show();

        // The item prefab is fetched once and then cloned under the grid for each user, with each
        // clone named after its place.
        GameObject user_item_go = ResourcesManager.GetPrefab("UIItems/TournamentListItem") as GameObject;
        foreach(var temp in TournamentManager.get_users())
        {
            GameObject item_go      = NGUITools.AddChild(grid.gameObject, user_item_go);
            item_go.name            = temp.place.ToString();
            item_go.GetComponent<TournamentListItem>().init(temp);
        }
        // Lays out the new children, scrolls back to the start and updates the scrollbar for the
        // new content size.
        grid.Reposition();
        view.ResetPosition();
        view.refresh_scrollbar();

        // The player's own row stays hidden until data exists to fill it.
        player_item.gameObject.SetActive(true);
        player_item.init(TournamentManager.player_user());
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }
}
