/*
 * Renders one inbox message as a list row and turns the player's choice into a queued server
 * command. init fills in the sender name, rank, time, clan and avatar, then setup_type picks the
 * body text and buttons from data.type, and setup_gift handles gifts. Buttons are bound by method
 * name through setup_button, so on_accept, on_reject and on_show_popup are reached only through
 * those bindings. on_accept may first show an alert or a confirmation, and only on_accept_confirm
 * or on_reject queue a request. After that, destroy removes the row and notifies the owner through
 * on_destroy.
 */
using System;
using System.Collections;
using UnityEngine;
using socialapi;
using P31;

public class InboxListItem : BaseGuiElement
{
    /// <summary>
    /// Fallback avatar, used when the sender is not a friend with a valid photo.
    /// </summary>
    public Texture2D	bot_texture;

	public UILabel      user_name;
    public UIButtonMessage btn_accept;
    public UIButtonMessage btn_reject;
    public UIButtonMessage btn_show_popup;

	public UILabel      clan_name;
	public UISprite	    rang_icon;

    public UILabel      text;

	public UILabel      time;
    public UILabel      clan_bonus_count;
	public UILabel		quantity;

    /// <summary>
    /// The message being shown, set by init and read by every handler, so init must run before any
    /// button can fire.
    /// </summary>
    public UserInbox data;

	public ClanIcon      clan_icon;

    /// <summary>
    /// Called by destroy after the row is deactivated and before it is destroyed; the inbox panel
    /// uses it to lay out its grid again.
    /// </summary>
    public SimpleDelegate on_destroy;
	public IconInstaller icon;

	public void init(UserInbox data)
	{
		this.data = data;

		user_name.text = data.sender_name;

		// A sender id of "0" marks a message with no real sender, so no rank icon is shown;
		// on_show_popup uses the same test to skip the popup.
		if (data.sender_id == "0")
		{
			rang_icon.cachedGameObject.SetActive(false);
		}
		else
		{
			rang_icon.spriteName = "human_rank_" + User.rank_by_level(data.sender_level);
			rang_icon.MakePixelPerfect();
			// MakePixelPerfect first sets the sprite to its native size, and the icon is then
			// scaled to half of that width.
			rang_icon.scale_reliative_width(rang_icon.width * 0.5f);
		}

		time.text = StringHelper.time_to_date(data.time);

		// Clan fields are filled only for a positive clan id. Otherwise both widgets are hidden
		// and clan_name keeps its prefab text, which case 12 in setup_type then reads.
		if (data.sender_clan_id > 0)
		{
			clan_name.text        = data.sender_clan_name;
			clan_icon.icon        = data.sender_clan_icon;
		}
		else
		{
			clan_name.gameObject.SetActive(false);
			clan_icon.gameObject.SetActive(false);
		}

		// Must run after the clan fields are set, because the type 12 text is built from
		// clan_name.text.
		setup_type();

        setup_button(btn_show_popup, "on_show_popup");

		icon.IconScale = new Vector2(54f, 54f);
		icon.depth = 8;

        //Если этот пользователь есть в списке друзей( т.е. в соц. графе, то показываем его аватар)
        var friend = socialapi.FriendsAllList.getFriendById(data.sender_id);
        if (friend != null && friend.is_photo_valid())
        {
            icon.SetupIcon(friend.photo);
        }
        else
        {
            icon.SetupIcon(bot_texture);
        }
	}

    private void setup_type()
    {
        // The default layout has one button: accept is moved to where reject sits and reject is
        // hidden. The two-button cases 6 and 7 put accept back at its saved position and show
        // reject again.
        var old = btn_accept.transform.position;
        btn_accept.transform.position = btn_reject.transform.position;
        btn_reject.gameObject.SetActive(false);

        switch (data.type)
        {
            case 4: /*INBOX_REQUEST_OPEN_MAP*/
                text.text = LanguageManager.get_key("inbox_type_request_open_map_text");
                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_request_open_map_button"), "text");
                break;

            case 5: /*INBOX_RESPONSE_OPEN_MAP*/
                text.text = LanguageManager.get_key("inbox_type_request_open_map_responce_text");
                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_request_open_map_responce_button"), "text");
                break;

            case 7: /*INBOX_REQUEST_JOIN_CLAN*/
                text.text = LanguageManager.get_key("inbox_type_request_join_clan_text_leader");
                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_request_join_clan_button"), "text");
                setup_button(btn_reject, "on_reject", LanguageManager.get_key("inbox_type_request_join_clan_button2"), "text");
                btn_reject.gameObject.SetActive(true);
                btn_accept.transform.position = old;
                break;

            case 6: /*INBOX_RESPONSE_JOIN_CLAN*/
                text.text = LanguageManager.get_key("inbox_type_request_join_clan_text_candidate");
                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_request_join_clan_button"), "text");
                setup_button(btn_reject, "on_reject", LanguageManager.get_key("inbox_type_request_join_clan_button2"), "text");
                btn_reject.gameObject.SetActive(true);
                btn_accept.transform.position = old;
                break;

            // Shows server-supplied text with no buttons at all, since accept is hidden as well.
            case 8: /*INBOX_RESPONSE_JOIN_CLAN_FAIL_REWARD*/
                text.text = data.text;
                btn_accept.gameObject.SetActive(false);
                break;

            case 12: /*INBOX_REQUEST_JOIN_CLAN_RESPONSE*/
                text.text = LanguageManager.get_key("inbox_type_clan_request_accepted_text", clan_name.text);
                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_clan_request_accepted_responce_button"), "text");
                // Places accept at a fixed local position instead of the reject slot chosen above.
                btn_accept.transform.localPosition = new Vector3(224, -42, 0);
                break;

            case 9: /*INBOX_TOURNAMENT_WIN*/

                // data.data is either "key:place" or just a place number, and a lone number falls
                // back to the t_destr tournament. For "abc:3" the key is abc and the place is 3;
                // for "2" the key is t_destr and the place is 2.
                var items = data.data.Split(':');

                string tournament_key;
                int place;

                if (items.Length == 1)
                {
                    tournament_key = "t_destr";
                    place = int.Parse(data.data);
                }
                else{
                    tournament_key = items[0];
                    place = int.Parse(items[1]);
                }

                text.text = LanguageManager.get_key("inbox_tournament_win_text", new object[] 
                    {
                        place, 
                        LanguageManager.get_key((string)TournamentManager.tournament_by_key(tournament_key)["name"]), 
                        TournamentManager.get_reward_for_place(tournament_key, place)
                    });

                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_tournament_win_accept"));
                break;
            case 10: /*INBOX_CLAN_TOURNAMENT_WIN*/

                // data.data must have the form key:place, since items[1] is read without a length
                // check.
                var mes_items = data.data.Split(':');

                string key_tourn = mes_items[0];
                int place_tourn = int.Parse(mes_items[1]);

                text.text = LanguageManager.get_key("inbox_clan_tournament_win_text", new object[] 
                {
                     place_tourn, 
                     Mathf.FloorToInt(ClanTournamentManager.get_reward_for_place(key_tourn, place_tourn) * float.Parse(data.text))
                });

                setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_tournament_win_accept"));
                break;
            case 11: //INBOX_RESPONSE_JOIN_GOLD_REWARD
                // Adds a separate child icon on the left of the row for the gold reward.
                var temp_icon = NGUITools.AddChild(this.gameObject);
                temp_icon.transform.localPosition = new Vector3(-90, 0, 0);

                var icon = temp_icon.AddComponent<IconInstaller>();
                icon.IconPivot 	= UIWidget.Pivot.Center;
                icon.IconScale = new Vector3(152, 152, 0);
                icon.depth = 6;
                icon.SetupIcon("gold_5", Config.gui_manager.bonus_atlas);

                // data.data is the key into SharedConfig.clan_bonus, and the amount shown is the
                // gold from one "pick" drop of that bonus reward.
                var all_rewards = SharedConfig.clan_bonus[data.data] as Hashtable;

                var rewards = all_rewards["reward"] as RewardData;
                var drop = Config.reward_manager.get_drop("pick", rewards, 1);

                clan_bonus_count.gameObject.SetActive(true);

                clan_bonus_count.text = drop["gold"].ToString();
                text.text = LanguageManager.get_key("inbox_clan_user_bought_gold", data.sender_name);

                setup_button(btn_accept, "on_accept", LanguageManager.get_key("quest_item_get_reward"));
                break;
            case 1: /*INBOX_TYPE_GIFT*/
			setup_gift();
                break;
           
        }
    }

	/// <summary>
	/// Fills a gift row from SharedConfig.friend_gifts keyed by data.data: the text, the reward
	/// amount and a gift icon. Gifts of type money roll the drop with a key built from the user's
	/// HQ level, so HQ level 5 gives "level5"; other gifts use "pick". The quantity shows money if
	/// the drop has it and gold otherwise, and stays as it was if the drop has neither.
	/// </summary>
	private void setup_gift()
	{
		var gift = SharedConfig.friend_gifts[data.data.ToString()] as Hashtable;
		text.text = LanguageManager.get_key(LanguageManager.get_key("inbox_type_gift_accept_text"));
		text.cachedTransform.localPosition = new Vector3(140, 41, 0);
		text.width = 220;
		
		Hashtable drop;
		if (gift["type"].ToString() == "money")
		{
			drop = Config.reward_manager.get_drop("level" + Config.app_user.hq_level, gift["reward"] as RewardData, 1);
		}
		else
		{
			drop = Config.reward_manager.get_drop("pick", gift["reward"] as RewardData, 1);
		}

		if (drop.ContainsKey("money"))
		{
			quantity.text = drop["money"].ToString();
		}
		else if (drop.ContainsKey("gold"))
		{
			quantity.text = drop["gold"].ToString();
		}

		var temp_icon = NGUITools.AddChild(this.gameObject);
		temp_icon.transform.localPosition = new Vector3(85, 0, 0);
		
		var icon = temp_icon.AddComponent<IconInstaller>();
		icon.IconPivot 	= UIWidget.Pivot.Center;
		icon.IconScale = new Vector3(152, 118, 0);
		icon.depth = 6;
		// The icon path is formatted with the first static server. Because a missing Hashtable key
		// reads as null, a drop without gold takes its icon from icons_atlas and one with gold
		// takes it from bonus_atlas.
		icon.SetupIcon(temp_icon, string.Format(gift["icon"].ToString(), SharedConfig.static_servers[0]), (drop["gold"] == null) ? 
		               Config.gui_manager.icons_atlas : Config.gui_manager.bonus_atlas);

		// Shifts the text a further 55 units right, on top of the position set at the start of
		// this method.
		text.cachedTransform.localPosition += new Vector3(55, 0, 0);
		setup_button(btn_accept, "on_accept", LanguageManager.get_key("inbox_type_gift_accept_button"));
	}

    /// <summary>
    /// Checks run before on_accept_confirm. Type 6 is accepted only by a clan master, type 7 needs
    /// a clan hall on the field and a confirmation when the user is already in a clan, and type 1
    /// gifts are checked against a full inventory or the money cap. Every other type, and type 7
    /// for a user with no clan, goes straight to on_accept_confirm.
    /// </summary>
    private void on_accept()
    {
        if (data.type == 6)
        {
	        if (Config.app_user.has_clan && Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.master)
	        {
				on_accept_confirm();
				return;
			}
			else
			{
				var alert_parameters = new Hashtable();
				alert_parameters.Add("title", LanguageManager.get_key("alert_title"));
				alert_parameters.Add("text", LanguageManager.get_key("clan_accept_invite_no_right"));
				GenericBaseDialog<AlertDialog>.show_dialog(alert_parameters);
				return;
			}
        }
        else if (data.type == 7)
        {
            // The first cached object tagged clan_hall must be a clan hall building; otherwise an
            // error alert is shown and nothing is sent.
            var objects = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "clan_hall"); ;
            if (objects == null || objects.Count == 0 || !(objects[0] is ClanHallBuildingBase))
            {
                Hashtable no_hall_hash_table = new Hashtable();
                no_hall_hash_table.Add("title", LanguageManager.get_key("error"));
                no_hall_hash_table.Add("text", LanguageManager.get_key("no_clan_text"));
                GenericBaseDialog<AlertDialog>.show_dialog(no_hall_hash_table);
                return;
            }

            if (Config.app_user.has_clan)
            {
	            Hashtable alert_parameters;
	            // A clan master cannot switch clans from here; this alert has no on_ok, so nothing
	            // is sent.
	            if (Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.master)
	            {
		            alert_parameters = new Hashtable();
		            alert_parameters.Add("title", LanguageManager.get_key("alert_title"));
		            alert_parameters.Add("text", LanguageManager.get_key("changle_clan_master_alert_text"));
		            GenericBaseDialog<AlertDialog>.show_dialog(alert_parameters);
		            return;
	            }

                alert_parameters = new Hashtable();
                alert_parameters.Add("title", LanguageManager.get_key("alert_title"));
                // Names both clans in highlight colour. The request is sent only if the user
                // confirms, through on_ok.
                alert_parameters.Add("text", LanguageManager.get_key("changle_clan_alert_text", "[00BBff]" + Config.app_user.ClanUser.ClanName + "[ffffff]",  "[00BBff]" + clan_name.text + "[ffffff]"));
                alert_parameters.Add("ok_label",     LanguageManager.get_key("ok"));
                alert_parameters.Add("cancel_label", LanguageManager.get_key("cancel"));
                alert_parameters.Add("on_ok",  new SimpleDelegate(on_accept_confirm));
                GenericBaseDialog<AlertDialog>.show_dialog(alert_parameters);
                return;
            }
        }
	      else if (data.type == 1)
	      {
			  // A non-null result is an alert explaining why the gift cannot be taken, and it is
			  // shown instead of accepting.
			  var parameters = this.make_accept_gift_check();
			  
			  if (parameters != null)
			  {
				  GenericBaseDialog<AlertDialog>.show_dialog(parameters);
				  return;
			  }
	      }

        on_accept_confirm();
    }

	/// <summary>
	/// Rolls a "pick" drop of the gift reward and walks its entries. It returns alert parameters
	/// for the first entry that cannot be received: an item in the inventory category that
	/// ItemsManager.CanAddScroll rejects for that count, or money while the user is already at
	/// max_money. Resources other than money, and items with no category, pass. It returns null
	/// when no entry blocks, which lets on_accept go on.
	/// </summary>
	private Hashtable make_accept_gift_check()
	{
		var gift_param = SharedConfig.friend_gifts[data.data] as Hashtable;
		var reward = gift_param["reward"] as RewardData;
		
		var drop = Config.reward_manager.get_drop("pick", reward, 1);
		
		foreach (DictionaryEntry pair in drop)
		{
			var item_name = pair.Key.ToString();
			// Each value in the drop is unboxed straight to int, so the drop must hold int counts.
			var count = (int)pair.Value;
			
			if (Config.reward_manager.is_resource(item_name) == false)
			{
				var item_template = ObjectBase.class_baseclass_from_name(item_name);
				
				if (item_template != null)
				{
					var cat = item_template.get_param<string>("_item_category");
					if (string.IsNullOrEmpty(cat) == false)
					{
						if ((cat == "inventory") && ItemsManager.CanAddScroll(item_template.class_id, count) == false)
						{
							var parameters = new Hashtable();
							
							parameters.Add("title", LanguageManager.get_key("gift_alert_title_inventory_is_full"));
							parameters.Add("text", LanguageManager.get_key("gift_alert_text_inventory_is_full"));
							
							return parameters;
						}
					}
				}
			}
			else
			{
				if ((item_name == "money") && (Config.app_user.money >= Config.app_user.max_money))
				{
					var parameters = new Hashtable();
					
					parameters.Add("title", LanguageManager.get_key("gift_alert_title_money_max"));
					parameters.Add("text", LanguageManager.get_key("gift_alert_text_money_max"));
					
					return parameters;
				}
			}
		}
		
		return null;
	}

    /// <summary>
    /// Queues accept_inbox with the message id and removes the row at once, without waiting for the
    /// server reply.
    /// </summary>
    private void on_accept_confirm()
    {
        Config.request_queue.add_queued_command(
            "accept_inbox",
            new Hashtable() 
            { 
                { "id", data.id }
            });
        destroy();
    }

    /// <summary>
    /// Counterpart of on_accept_confirm for the two-button clan cases; it queues reject_inbox with
    /// no confirmation step.
    /// </summary>
    private void on_reject()
    {
        Config.request_queue.add_queued_command(
                "reject_inbox",
                new Hashtable() 
            { 
                { "id", data.id }
            });
        destroy();
    }

    /// <summary>
    /// Deactivates first, so the row is already inactive when on_destroy lets the panel reposition
    /// its grid; GameObject.Destroy itself only takes effect at the end of the frame.
    /// </summary>
    private void destroy()
    {
        this.gameObject.SetActive(false);

        if (on_destroy != null)
            on_destroy();

        GameObject.Destroy(this.gameObject);
    }

    #region Show_popup

    private void on_show_popup()
    {
        if (data.sender_id == "0")//На случай бота
            return;

        // The popup gets a bare User that carries only the sender id and clan id.
        var user = new User();
        user.user_id = data.sender_id;
        user.clan_id = data.sender_clan_id;
        UserPopup.show_at(this.transform, user, on_user_action);
    }

    /// <summary>
    /// Only the view_user command is handled; it closes all open dialogs through the GUI manager.
    /// </summary>
    private void on_user_action(string cmd)
    {
        if (cmd == "view_user")
        {
            Config.gui_manager.close_all_dialogs();
        }
    }

    #endregion
}
