/*
 * Horizontal friend ribbon with paging buttons, an invite cell and a show/hide toggle. init builds
 * the cells once: the invite cell first, then one cell per friend sorted by level with level-0
 * entries skipped. _index and _visible_cnt form a six-cell window, and refresh_position shows and
 * places only the cells inside it. VisibilityToggle sets a target offset and end time, and Update
 * slides the anchor and rotates the toggle button toward them; the chosen state is stored in
 * SettingsManager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using socialapi;
public class FriendListPanel : BaseGuiElement
{
	public UIButtonMessage scroll_left;
	public UIButtonMessage scroll_right;
	public UIButtonMessage scroll_double_left;
	public UIButtonMessage scroll_double_right;
    public UIButtonMessage visibility_toggle_button;
    public Transform m_hidingButton;

	public UISprite bg;
	/// <summary>
	/// Distance between neighbouring cells and the x of the first visible cell, in GUI units.
	/// </summary>
	const float CELL_WIDTH = 109;
	const float CELL_LMARGIN = 137f;
	List<FriendUserCell> _friends;
	/// <summary>
	/// Position in _friends of the first visible cell; the invite cell is item 0.
	/// </summary>
	int _index;
	int _visible_cnt;
    public Transform m_secondaryAnchor;
    public GameObject friend_ribbon_container;

    /// <summary>
    /// Slide target for the ribbon anchor: zero when shown, (0, -115) when hidden.
    /// </summary>
    private Vector2 m_targetRelativeOffset = Vector2.zero;
    private float m_floatingTime = 0.75f;
    private float m_buttonTargetRotation;
    /// <summary>
    /// Time the slide ends; zero means no slide is running.
    /// </summary>
    private float m_finishTime;

    public FriendListPanel()
    {
        _friends = new List<FriendUserCell>();
        _visible_cnt = 6;
    }

    private Vector2 TargetRelativeOffset
    {
        get
        {
            return m_targetRelativeOffset;
        }
        set
        {
            m_targetRelativeOffset = value;
        }
    }

    private void VisibilityToggle()
    {
        // The ribbon counts as shown only when the anchor sits exactly at the origin, so a toggle
        // during a slide reads the in-between position as hidden.
        bool visible = m_secondaryAnchor.localPosition.magnitude == 0;

        m_finishTime = Time.time + m_floatingTime;
        m_buttonTargetRotation = visible ? 180 : 0;

        TargetRelativeOffset = visible ? new Vector2(0, - 115) : Vector2.zero;
        
        // Stores the state being switched to, which init reads to start hidden.
        SettingsManager.friend_list_visible = !visible;
    }

    private void Update()
    {
        if (m_finishTime > 0)
        {
            if (m_finishTime > Time.time)
            {
                // t grows from 0 to 1 over m_floatingTime; with 0.75 s and 0.3 s left, t = 0.45 /
                // 0.75 = 0.6. Lerping from the current position each frame makes the motion ease
                // in toward the target.
                float t = (m_floatingTime - (m_finishTime - Time.time)) / m_floatingTime;
                
                m_secondaryAnchor.localPosition = Vector2.Lerp(m_secondaryAnchor.localPosition, TargetRelativeOffset, t);
                
                Vector3 buttonRotation = m_hidingButton.localEulerAngles;
                buttonRotation.z = Mathf.Lerp(buttonRotation.z, m_buttonTargetRotation, t);
                m_hidingButton.localEulerAngles = buttonRotation;
            }
            else
            {
                // When time is up, the exact target is set and the timer is cleared to stop the
                // slide.
                m_secondaryAnchor.localPosition = TargetRelativeOffset;

                Vector3 buttonRotation = m_hidingButton.localEulerAngles;
                buttonRotation.z = m_buttonTargetRotation;
                m_hidingButton.localEulerAngles = buttonRotation;
                
                m_finishTime = 0.0f;
            }
        }
    }

    public void init()
	{
        if (!SettingsManager.friend_list_visible)
        {
            // Starts hidden when settings say so, using the same slide as the button.
            VisibilityToggle();
        }

		setup_button(scroll_left,"on_left");
		setup_button(scroll_right,"on_right");
		setup_button(scroll_double_left,"on_double_left");
		setup_button(scroll_double_right,"on_double_right");
        setup_button(visibility_toggle_button, "VisibilityToggle");
		GameObject cell_prefab = ResourcesManager.GetPrefab("UIItems/InviteFriendCell") as GameObject;
		GameObject new_cell = NGUITools.AddChild(m_secondaryAnchor.gameObject,cell_prefab) as GameObject;
		InviteFriendCell invite_friend = new_cell.GetComponent<InviteFriendCell>();
		invite_friend.init(null);
		setup_button(invite_friend.visit_button,"on_invite");
		// This position and the friend positions below are temporary; refresh_position at the end
		// sets the final layout.
		new_cell.transform.localPosition = new Vector3(CELL_WIDTH,46f,-1);
		_friends.Add(invite_friend);
		
		cell_prefab = ResourcesManager.GetPrefab("UIItems/FriendUserCell") as GameObject;
		int cnt=0;

		List<SocApiUser> friends = socialapi.FriendsAppList.getFullFriendsInfo();
		// Sorted highest level first; friends_compare returns 0 for equal levels, so their order
		// is not fixed by it.
		friends.Sort(friends_compare);
		foreach(SocApiUser au in friends)
		{
			if(au.level==0)
			{
				continue;
			}
			new_cell = NGUITools.AddChild(m_secondaryAnchor.gameObject,cell_prefab) as GameObject;
			FriendUserCell fuc = new_cell.GetComponent<FriendUserCell>();
			fuc.init(au);
			cnt++;
			new_cell.transform.localPosition = new Vector3(CELL_LMARGIN+cnt*CELL_WIDTH,46f,-1);
			_friends.Add(fuc);
		}
		refresh_position();
	}
	public int friends_compare(SocApiUser friend_a, SocApiUser friend_b)
	{
		if (friend_a.level > friend_b.level)
		{
			return -1;					
		}
		if (friend_a.level < friend_b.level)
		{
			return 1;
		}
		return 0;
	}

	public void Clear()
	{
		// Destroys every cell, including the invite cell; _index is kept as is.
		foreach(FriendUserCell fuc in _friends)
		{
			GameObject.Destroy(fuc.gameObject);
		}
		_friends.Clear();
	}
	
	void on_left()
	{
		if(_index>0)
		{
			_index-=1;
			refresh_position();
		}
	}
	
	void on_right()
	{
		// Moves one cell right only while a hidden cell remains past the window.
		if(_index+_visible_cnt < _friends.Count)
		{
			_index+=1;
			refresh_position();
		}
	}
	
	void on_double_left()
	{
		// Steps back up to one page without passing the start; with _index 4 the offset is max(-4,
		// -6) = -4, giving 0.
		int _offset = Mathf.Max(-_index,-_visible_cnt);
		if(_offset<0)
		{
			_index+=_offset;
			refresh_position();
		}
	}
	
	void on_double_right()
	{
		// Steps forward up to one page without passing the end; with 15 cells and _index 3 the
		// offset is min(6, 6) = 6, showing cells 9 to 14.
		int _offset = Mathf.Min(_friends.Count-_index-_visible_cnt,_visible_cnt);
		if(_offset>0)
		{
			_index+=_offset;
			refresh_position();
		}
	}
	
	void on_invite()
	{
		// Fullscreen is turned off before the social network's invite window is shown.
		Screen.fullScreen = false;
		DORDAVIOSocApi.api.showInviteWindow();
	}

	private void refresh_position()
	{
		for(int i=0;i<_friends.Count;i++)
		{
			if(i>=_index && i < _index+_visible_cnt)
			{
				_friends[i].gameObject.SetActive(true);
				// Visible cells are laid out from CELL_LMARGIN; with _index 2, cell 2 sits at x
				// 137 and cell 3 at 246.
				_friends[i].transform.localPosition = new Vector3(CELL_LMARGIN+(i-_index)*CELL_WIDTH,46f,-1);
				// Cells without a refreshPosition handler are skipped without error.
				_friends[i].SendMessage("refreshPosition",SendMessageOptions.DontRequireReceiver);

				_friends[i].refresh();
			}
			else
			{
				_friends[i].gameObject.SetActive(false);
			}
		}
	}

	public void refresh()
	{
		// Refreshes only the cells inside the visible window.
		for(int i=0;i<_friends.Count;i++)
		{
			if(i>=_index && i < _index+_visible_cnt)
			{
				_friends[i].refresh();
			}
		}
	}

    public void disable_friend_ribbon()
    {
        // Puts the anchor at the hidden offset and hides the container without changing the stored
        // visibility setting.
        m_secondaryAnchor.localPosition = new Vector3(0, -115);
        friend_ribbon_container.gameObject.SetActive(false);
    }
}
