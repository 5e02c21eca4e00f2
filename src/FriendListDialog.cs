/*
 * Shows a paged picker of the player's registered friends, leaving out the current user. An
 * optional filter supplied by the caller can hide a friend or lock them with a message. Items are
 * laid out eight per page in two rows of four, and left and right switch pages by toggling which
 * items are active. Picking a friend calls the caller's callback and then closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using socialapi;


/// <summary>
/// Result of the caller's filter: skip drops the friend from the list, and set_lock shows the
/// friend locked with lock_text.
/// </summary>
public class FriendListFilterData
{
	public bool set_lock	= false;
	public string lock_text	=  string.Empty;
	public bool skip = false;
}	

public class FriendListDialog : GenericBaseDialog<FriendListDialog>
{
	const int PER_PAGE = 8;
	const int PER_LINE = 4;
	
	public UILabel title;
	public UILabel text;
	
	public UIButtonMessage close_btn;
	public UIButtonMessage left;
	public UIButtonMessage right;

	public GameObject items_container;
	
	private List<FriendUserItem> _friends;
	private int _cur_page;
	
	private SocApiUserDelegate _callback;
	
	private FriendListFilterDelegate _filter;
	
    private string[] _excludes;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/FriendListDialog";
	}
	
	public override void Start() {		
		setup_button(close_btn, "close");
		setup_button(left, "on_left");
		setup_button(right, "on_right");
	}
	
	public override void init_dialog(Hashtable param)
	{
		_friends = new List<FriendUserItem>();
		
		// title, text and callback are required; a missing title or text throws on ToString.
		title.text = param["title"].ToString();
		text.text = param["text"].ToString();
		_callback = param["callback"] as SocApiUserDelegate;

		if(param.ContainsKey("filter"))
		{
			_filter = param["filter"] as FriendListFilterDelegate;	
		}
		
		var prefab = ResourcesManager.GetPrefab("UIItems/FriendUserItem") as GameObject;

		int index = 0;
		string friend_btn_label;

		if (param.ContainsKey("friend_btn_label"))
		{
			friend_btn_label = param["friend_btn_label"].ToString();
		}
		else
		{
			// Used when the caller does not pass its own button label.
			friend_btn_label = "ask_help";
		}
		
		foreach (SocApiUser friend in FriendsAppList.getFullFriendsInfo ())
		{
			if (!friend.registed) continue;
			if (friend.network_id == DORDAVIOSocApi.network_user_id) continue;
			
			FriendListFilterData filter_data = new FriendListFilterData();
			
			if(_filter != null)
			{
				filter_data = _filter(friend);	
			}
			
			if(filter_data.skip)
			{
				continue;	
			}

			GameObject go= NGUITools.AddChild(items_container, prefab);
			// Position within the page comes from index % PER_PAGE. For index 13 this gives 5, so
			// the column is 5 % 4 = 1 (x 156) and the row is 5 / 4 = 1 (y -220).
			go.transform.localPosition = new Vector3((index % PER_PAGE % PER_LINE) * 156, (index % PER_PAGE / PER_LINE) * -220, 0);

			var item = go.GetComponent<FriendUserItem>();
			item.init(friend, 	new SocApiUserDelegate(friend_selected), friend_btn_label);
			if(filter_data.set_lock)
			{
				item.set_lock(filter_data.lock_text);
			}

			_friends.Add(item);
			index++;
		}
		// _cur_page is not reset here, so it starts at its field value of 0.
		show_page(_cur_page);
		refresh();
	}

	private void friend_selected(SocApiUser friend)
	{
		if (_callback != null)
		{
			_callback(friend);
		}
		close();
	}
	
	private void on_left()
	{
		if (_cur_page > 0)
		{
			_cur_page--;
			show_page(_cur_page);
		}
	}
	
	private void on_right()
	{
		// Advances only if the next page has friends. With 10 friends, page 0 moves on because 8 <
		// 10, and page 1 stops because 16 < 10 is false.
		if (_cur_page * PER_PAGE + PER_PAGE < _friends.Count)
		{
			_cur_page++;
			show_page(_cur_page);
		}
	}
	
	public void show_page(int page)
	{
		int index = page * PER_PAGE;
		for (int i = 0; i < _friends.Count; i++)
		{
			// Items outside [page*8, page*8+8) are deactivated rather than destroyed.
			_friends[i].gameObject.SetActive(i >= index && i < index + PER_PAGE);
		}
	}
	
	public override bool animate
	{
		get 
		{
			return true;
		}
	}
}
