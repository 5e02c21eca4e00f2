/*
 * Lists the configured friend gifts as a grid and sends the chosen gift to a friend. Each entry of
 * SharedConfig.friend_gifts is given its id, the count the player owns and a selection callback
 * before it goes to the base grid. Picking a gift calls on_ok. If no friend was passed in, on_ok
 * opens FriendListDialog, which locks friends who already carry GIFTED_FLAG. A gift is sent only
 * when DailyGiftsManager accepts it. On success the friend is flagged, the server command is
 * queued, and the local count is lowered and redrawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameShared;
using socialapi;

public class DailyGiftDialog : GridShopDialog<DailyGiftDialog>
{
	/// <summary>
	/// Set on a friend once a gift is sent; friends_filter reads it to lock that friend in the
	/// picker.
	/// </summary>
	private const int GIFTED_FLAG = 2;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/DailyGiftsDialog";
	}
	
	private SocApiUser friend;
	private DailyGiftDialogItem selected_item;
	
	public override void init_dialog (Hashtable data)
	{	
		if (data != null)
		{
			if (data.ContainsKey ("friend"))
			{
				friend = data["friend"] as SocApiUser;
			}
		}
		
		title.text = LanguageManager.get_key("gift_dialog_title");
		
		base.init_dialog (get_content_data ());
	}
	
	Hashtable get_content_data ()
	{
		List<Hashtable> target = new List<Hashtable>();
		Hashtable	content_data = new Hashtable();

		foreach(DictionaryEntry entry in SharedConfig.friend_gifts )
		{
			var item = entry.Value as Hashtable;
			// Keys must parse as integers; a non-numeric key throws FormatException.
			var gift_id = int.Parse (entry.Key.ToString ());
			
			// These keys are written into the config's own Hashtable objects, since the cast does
			// not copy them.
			item["gift_id"] = gift_id;
			item["number"] = Singleton<DailyGiftsManager>.Instance.get_gift_number (gift_id);
			item["on_select"] = new DailyGiftSelected (on_item_selected);
			
			target.Add (item);
		}
		
		content_data["content"] = target.ToArray ();  
		
		return content_data;
		
	}
	protected override GameObject get_item_prefab()
		{
			return ResourcesManager.GetPrefab("UIItems/DailyGiftDialogItem") as GameObject;
		}
	
	void select_friend ()
	{
		var dict = new Hashtable ();
		
		dict.Add ("title",  LanguageManager.get_key("friends_list_dialog_make_gift_title"));
		dict.Add ("text",  LanguageManager.get_key("friend_list_dialog_make_gift_text"));
		dict.Add ("callback",  new SocApiUserDelegate (on_friend_selected));
		dict.Add ("friend_btn_label", "make_gift");
		dict.Add ("filter", new FriendListFilterDelegate (friends_filter));

		GenericBaseDialog<FriendListDialog>.show_dialog(dict);
	}
	
	FriendListFilterData friends_filter (SocApiUser friend)
    {
		var result = new FriendListFilterData();
		if (friend.hasFlag (GIFTED_FLAG))
		{
			result.set_lock = true;
			result.lock_text = LanguageManager.get_key("friend_list_lock_gifted");
		}
        
        return result;
    }
	
	void on_friend_selected(SocApiUser selected_friend) 
	{
		// The friend is held only for the duration of make_gift and then cleared. This dialog
		// stays open, and the next pick asks for a friend again.
		friend = selected_friend;
		make_gift ();
		friend = null;
	}
	
	public void on_ok()
	{
		if (selected_item == null) return;
		
		// With no preset friend, the gift is sent later from on_friend_selected instead of here.
		if (friend == null)
		{
			select_friend();
			return;
		}
		
		make_gift();
		close ();
	}
	
	void make_gift()
	{
		// Requires both selected_item and friend to be set; on_ok and on_friend_selected guarantee
		// this.
		var gift_id = selected_item.gift_id;
		
		if (Singleton<DailyGiftsManager>.Instance.use_gift(gift_id))
		{
			friend.addFlag (GIFTED_FLAG);
			
			Config.request_queue.add_queued_command (
				"make_gift",
				new Hashtable
				{
					{ "friend_id", friend.network_id},
					{ "gift_id", gift_id }
				}
			);
			
			StatisticsManager.track_gift_send(selected_item.data["title"].ToString());
			
			// Lowers the shown count locally so refresh reflects the send without re-reading the
			// manager.
			selected_item.number--;
			refresh();
		}
		else
		{
			Debug.Log ("CANT USE GIFT " + gift_id);
		}
			
		    
	}
	
	void on_item_selected (DailyGiftDialogItem item)
	{
		selected_item = item;
		on_ok ();
	}
	
	public override void refresh()
	{
		if(_items != null)
		{
			foreach(var item in _items)
			{
				item.refresh();
			}
		}
	}
	
	public override int ItemsVisible
	{
		get
		{
			return 4;
		}
	}
	
	public override bool IsFullScreen
	{
		get 
		{
			return true;
		}
	}
	
	public override int item_width
	{
		get {
			return (210 + 30);
		}
	}
	
	public override int item_height
	{
		get {
			return 304;
		}
	}
}
