/*
 * Renders one row of a rating list: place, name, rating, clan, rank icon and, for the global top,
 * a rating-change arrow. One init takes a social network user and the other a hashtable from the
 * tops data. Both store the user and clan ids that show_popup passes to UserPopup.
 */
using System;
using UnityEngine;
using System.Collections;

public class RatingItem : UIFastClipItem
{
    public UILabel player_name;
    public UILabel rating_position;
    public UILabel rating;
    public UILabel clan_name;
    public ClanIcon icon;
    public UISprite rangIcon;
    public UISprite placeIcon;
    public UIButtonMessage show_user_popup;

    /// <summary>
    /// The defaults describe no user: id "0" and clan 0.
    /// </summary>
    private socialapi.SocApiUser _user = null;
    private string _user_id = "0";
    private int _clan_id = 0;




    public UISprite delta_icon;
    public UILabel delta_label;

    public void init(socialapi.SocApiUser user, int position)
    {
        _user = user;
        _user_id = user.network_id;
        _clan_id = user.clan_id;

        // Social users carry no rating change, so the arrow and its label are hidden.
        delta_icon.gameObject.SetActive(false);
        delta_label.gameObject.SetActive(false);

        // Places 1 to 3 show a Top sprite; other places hide it.
        if (position < 4)
        {
            placeIcon.spriteName = "Top" + position;
        }
        else
        {
            placeIcon.cachedGameObject.SetActive(false);
        }

        player_name.text = user.server_name;
        rating.text = user.rating.ToString();
        rating_position.text = position.ToString();

        if (user.clan_id > 0)
        {
            icon.icon = user.clan_icon;
            clan_name.text = user.clan_name;
        }
        else
        {
            icon.gameObject.SetActive(false);
            clan_name.cachedGameObject.SetActive(false);
        }
        setup_button(show_user_popup, "show_popup");

        // Rank is derived from level; set_rank_icon sets a tooltip first, and the rank title
        // tooltip is then set here.
        this.set_rank_icon(User.rank_by_level(this._user.level));
        this.setup_tooltip(rangIcon, User.rank_title_by_level(this._user.level));
    }

    public void init(Hashtable user, int position)
    {
        if (position < 4)
        {
            placeIcon.spriteName = "Top" + position;
        }
        else
        {
            placeIcon.cachedGameObject.SetActive(false);
        }

        // A null name is shown as DELETED. rating, delta, user_id, clan_id and level must be
        // present, or ToString and Int32.Parse throw.
        this.player_name.text = (user["name"] == null) ? "DELETED" : user["name"].ToString();
        this.rating.text = user["rating"].ToString();
        this.rating_position.text = position.ToString();

        this.delta_label.text = user["delta"].ToString();
        int delta = Int32.Parse(user["delta"].ToString());
        // A positive delta shows a green upward arrow, a negative one shows a red arrow turned 180
        // degrees, and zero hides both the arrow and the label. Example: a delta of -3 gives a red
        // arrow with the text -3.
        if (delta > 0)
        {
            this.delta_icon.cachedTransform.localRotation = Quaternion.Euler(0, 0, 0);
            this.delta_icon.color = Color.green;
        }
        else if (delta < 0)
        {
            this.delta_icon.cachedTransform.localRotation = Quaternion.Euler(0, 0, 180);
            this.delta_icon.color = Color.red;
        }
        else
        {
            this.delta_icon.cachedGameObject.SetActive(false);
            this.delta_label.cachedGameObject.SetActive(false);
        }

        this._user_id = user["user_id"].ToString();
        this._clan_id = Int32.Parse(user["clan_id"].ToString());

        // Clan parts show only with a positive clan_id and a clan_name key; clan_icon is then read
        // as well.
        if (_clan_id > 0 && user.ContainsKey("clan_name"))
        {
            this.icon.icon = Int32.Parse(user["clan_icon"].ToString());
            this.clan_name.text = user["clan_name"].ToString();
        }
        else
        {
            this.icon.gameObject.SetActive(false);
            this.clan_name.cachedGameObject.SetActive(false);
        }
        setup_button(this.show_user_popup, "show_popup");

        var level = Int32.Parse(user["level"].ToString());

        this.set_rank_icon(User.rank_by_level(level));
        this.setup_tooltip(rangIcon, User.rank_title_by_level(level));
    }

    private void set_rank_icon(int rank) 
    {
        rangIcon.spriteName = "human_rank_" + rank.ToString();
        this.rangIcon.MakePixelPerfect();
        this.setup_tooltip(rangIcon.cachedGameObject, LanguageManager.get_key("rang_" + rank + "_human"));
        // The icon is shrunk to 80% after MakePixelPerfect has sized it to the sprite.
        rangIcon.cachedTransform.localScale = rangIcon.cachedTransform.localScale * 0.8f;
    }

    private void show_popup()
    {
        // The popup receives a User carrying only the stored user and clan ids.
        User user = new User();
        user.user_id = this._user_id;
        user.clan_id = this._clan_id;
        UserPopup.show_at(this.transform, user, on_user_action);
    }

    private void on_user_action(string cmd)
    {
        // Choosing to view the user closes all open dialogs.
        if (cmd == "view_user")
        {
            Config.gui_manager.close_all_dialogs();
        }
    }
}
