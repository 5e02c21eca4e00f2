/*
 * Builds the global players top once: init registers load_players as the TopsManager callback and
 * starts the load. load_players merges the returned users with the current player, sorts them by
 * rating, fills the grid up to players_top_size and fills player_item with the player's own place.
 * When the player falls outside the top, that place is estimated from the top's minimum rating and
 * the total user count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RatingTopPanel : BaseGuiElement
{
    public UIGrid grid;
    public UIScrollView view;
    public RatingItem player_item;
    public BaseDialog parent_dialog;

    private bool _inited = false;

    public void init()
    {
        if(!_inited)
        {
            _inited = true;
            parent_dialog.is_loading = true;
            player_item.gameObject.SetActive(false);
            TopsManager.on_load_users_callback = this.load_players;
            TopsManager.load_tops_data();
        }
    }
    
    private void load_players(Hashtable json)
    {
        int top_size = SharedConfig.players_top_size;
        // Loading is cleared here and again at the end, so it is also cleared when json is null.
        parent_dialog.is_loading = false;
        if (json != null)
        {
            // json maps user ids to user tables, plus an info entry that holds min_rating and
            // users_count.
            var tops_stats = json["info"] as Hashtable;

            // A row for the current player, built from local data with a delta of 0; it is used
            // when the player is missing from json.
            Hashtable player = new Hashtable();
            player.Add("user_id", Config.app_user.user_id);
            player.Add("rating", Config.app_user.rating);
            player.Add("name", Config.app_user.name);
            player.Add("level", Config.app_user.level);
            player.Add("delta", 0);

            if (Config.app_user.has_clan)
            {
                player["clan_id"] = Config.app_user.clan_id;
                player["clan_icon"] = Config.app_user.ClanUser.clan_icon;
                player["clan_name"] = Config.app_user.ClanUser.ClanName;
            }
            else
            {
                player["clan_id"] = 0;
            }

            List<Hashtable> tops = new List<Hashtable>();
            // If the player is already in json, only their rating is replaced with the local
            // value; otherwise the locally built row is added.
            bool contains_user = json.Contains(Config.app_user.user_id.ToString());
            if (!contains_user)
            {
                tops.Add(player);
            }
            else
            {
                var curr_user = json[Config.app_user.user_id.ToString()] as Hashtable;
                curr_user["rating"] = Config.app_user.rating;
            }

            GameObject rating_prefab = ResourcesManager.GetPrefab("UIItems/RatingItem") as GameObject;
            // Every entry except info is a user table and joins the list.
            foreach (DictionaryEntry userentry in json)
            {
                if (userentry.Key.ToString() != "info")
                {
                    var user = userentry.Value as Hashtable;
                    tops.Add(user);
                }
            }
            tops.Sort(delegate(Hashtable x, Hashtable y)
            {
                int x_rating = Int32.Parse(x["rating"].ToString());
                int y_rating = Int32.Parse(y["rating"].ToString());
                if (x_rating > y_rating)
                    return -1;
                if (x_rating < y_rating)
                    return 1;
                return 0;
            });

            // The player's place is estimated only when the list is longer than the top and the
            // player sorted last.
            var last_user_net_id = tops[tops.Count - 1]["user_id"].ToString();
            if (tops.Count > top_size && last_user_net_id == Config.app_user.user_id)
            {
                int last_rating = Int32.Parse(tops[top_size - 1]["rating"].ToString());
                int min_rating = Int32.Parse(tops_stats["min_rating"].ToString());
                int users_count = Int32.Parse(tops_stats["users_count"].ToString());
                int curr_rating = Int32.Parse(player["rating"].ToString());

                // A linear estimate of the player's place, scaled between the top's last rating
                // and min_rating. Example: top_size 100, users_count 1100, min_rating 0, a 100th
                // rating of 1000 and a player rating of 500 give (1 - 0.5) * 1000 + 100 = 600. The
                // place passed on is at least top_size + 1.
                int delta =(int) ( (1 - (float)(curr_rating - min_rating) / (last_rating - min_rating)) * (users_count - top_size ) )+ top_size;
                this.player_item.init(player, delta > top_size ? delta : top_size + 1);

            }

            int curr = 0;
            foreach (Hashtable userin in tops)
            {
                // A player inside the top gets player_item filled with their real place.
                if (userin["user_id"].ToString() == Config.app_user.user_id)
                {
                    this.player_item.init(userin, (curr + 1));
                }
                var instance = NGUITools.AddChild(this.grid.gameObject, rating_prefab);
                var item = instance.GetComponent<RatingItem>();

                item.init(userin, ++curr);

                // Only the first players_top_size sorted users get rows.
                if (curr == SharedConfig.players_top_size )
                {
                    break;
                }
            }

            this.grid.Reposition();
        }
        // player_item is shown even when json is null, and then keeps whatever content it already
        // had.
        this.player_item.gameObject.SetActive(true);
        Invoke("reset_position", 0);
        parent_dialog.is_loading = false;
    }



    private void reset_position()
    {
        this.view.ResetPosition();
        this.view.refresh_scrollbar();
    }
}
