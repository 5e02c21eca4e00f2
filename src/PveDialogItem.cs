/*
 * Draws one PVE level node on the attack map: its position, race icon, lock state, three star
 * sprites and, when a level must be played with friends, a row of friend slots. init places the
 * node and wires its button, and refresh then restyles it from data.stars and the PveManager
 * checks. Friend slots are PveFriendItem children of whichever of f1, f2 or f3 is active. Each
 * slot keeps a back reference, so its press returns here through the public on_invite. Clicks on
 * the node itself are forwarded to the owning AttackDialog.
 */
using System.Collections;
using UnityEngine;


public class PveDialogItem : BaseGuiElement
{
    public UIButtonMessage show_btn;
    public UISprite star_1;
    public UISprite star_2;
    public UISprite star_3;
    public UISprite race_icon;
    public UISprite bg;
    public UISprite wings;
    public UserPve data;
    public UILabel name_label;
    public GameObject glow;
    public GameObject f1;
    public GameObject f2;
    public GameObject f3;
    public GameObject ears;

    /// <summary>
    /// Number of friend slots shown; it stays 0 until init_friends_cells sets it from
    /// data.need_friends.
    /// </summary>
    private int friends_amount = 0;
    PveClickDelegate _click_delegate;

    private AttackDialog _dialog;
    /// <summary>
    /// Friend slot components, or null when no slots are built; refresh tests it for null to decide
    /// whether to build, refresh or remove them.
    /// </summary>
    private PveFriendItem[] _friends = null;

    public void init(UserPve input_data, AttackDialog dialog)
    {
        _dialog = dialog;
        data = input_data;
        glow.SetActive(false);
        setup_button(show_btn, "on_show", data.name, "text");
        
        transform.localPosition = new Vector3(data.x, data.y, 0);
        race_icon.spriteName = input_data.icon;

        // On a fresh node this hides every friend container and the ears object, so nothing from
        // the prefab shows before refresh.
        if(friends_amount == 0)
        {
            set_friends_amount(0);
        }

    }



    private void on_show()
    {
        // When the level can be played but its friend requirement is not met, the invite dialog
        // opens first; the click still reaches the dialog afterwards.
        if(PveManager.can_start_pve(data) && 
            !PveManager.can_start_friends(data))
        {
            on_invite();
        }

        _dialog.on_pve_click(this);
    }

    void on_invite()
    {
        Hashtable t = new Hashtable();
        t.Add("pve_data", data);
        GenericBaseDialog<OpenMapReqeustDialog>.show_dialog(t);
    }


    public void refresh()
    {
        // A node is locked only while it has no stars and either check fails, so any earned star
        // unlocks it. Example: stars 0, can_start_pve true and can_start_friends false give a
        // locked node, which is also the case where friend slots are built below.
        set_lock(data.stars == 0 && (false == PveManager.can_start_pve(data) || false == PveManager.can_start_friends(data)));
        wings.cachedGameObject.SetActive(data.stars >= 1);
        star_1.spriteName = data.stars >= 1 ? "star_small_active" : "star_small_pasive";
        star_2.spriteName = data.stars >= 2 ? "star_small_active" : "star_small_pasive";
        star_3.spriteName = data.stars >= 3 ? "star_small_active" : "star_small_pasive";

        star_1.MakePixelPerfect();
        star_2.MakePixelPerfect();
        star_3.MakePixelPerfect();

        // Slots are built only for an unplayed level that is open but still lacks friends; the
        // null test keeps repeated refresh calls from rebuilding them.
        if(data.stars == 0 && 
           PveManager.can_start_pve(data) &&  
           false == PveManager.can_start_friends(data) &&
           _friends == null)
        {
            init_friends_cells();
        }

        if(_friends != null)
        {
            // Once the friend requirement is met, the slots are destroyed and _friends returns to
            // null; otherwise each slot is re-filled from data.
            if(PveManager.can_start_friends(data))
            {
                remove_friends_cells();
            }
            else
            {
                refresh_friends_cells();
            }
        }
    }

    private void refresh_friends_cells()
    {
        // Slot i shows data.get_friend(i); null entries are skipped.
        for(int i=0; i<_friends.Length; ++i)
        {
            if(_friends[i] != null)
            _friends[i].init_friend(data.get_friend(i));
        }
    }


    private void remove_friends_cells()
    {
        foreach(var item in _friends)
        {
            if(item)
                GameObject.Destroy(item.gameObject);
        }
        if (ears != null)
        {
            ears.SetActive(false);
        }

        // Clearing the array lets refresh build the slots again if the friend check later fails.
        _friends = null;
    }

    private void init_friends_cells()
    {
        // The array is sized to need_friends; set_user_pve replaces it with the active container's
        // children when one of f1, f2 or f3 is shown.
        _friends = new PveFriendItem[data.need_friends];
        set_friends_amount(data.need_friends);
        set_user_pve();
    }

    /// <summary>
    /// Locked nodes use the locked background, hide the race icon and stars and put the label at y
    /// 40; unlocked ones restore them, hide ears and put the label at y 53.
    /// </summary>
    public void set_lock(bool locked)
    {
        var point = name_label.transform.localPosition;
        if (locked)
        {
            bg.spriteName = "dialog_attack_lvl_locked";
            race_icon.gameObject.SetActive(false);
            star_1.gameObject.SetActive(false);
            star_2.gameObject.SetActive(false);
            star_3.gameObject.SetActive(false);
            point.y = 40;
        }
        else
        {
            bg.spriteName = "dialog_attack_lvl";
            race_icon.gameObject.SetActive(true);
            if (ears)
            {
                ears.SetActive(false);
            }
            star_1.gameObject.SetActive(true);
            star_2.gameObject.SetActive(true);
            star_3.gameObject.SetActive(true);
            point.y = 53;
        }
        name_label.transform.localPosition = point;
    }
    
    /// <summary>
    /// Only the container matching f is shown, so an f of 2 shows f2 alone, and any other value,
    /// such as 0 or 4, shows none. Ears are shown for any non-zero f.
    /// </summary>
    private void set_friends_amount(int f)
    {
        friends_amount = f;
        if (f1)
        {
            f1.SetActive(f == 1);
        }
        if (f2)
        {
            f2.SetActive(f == 2);
        }
        if (f3)
        {
            f3.SetActive(f == 3);
        }

        if (ears)
        {
            ears.SetActive(f != 0);
        }
    }

    private void set_user_pve()
    {
        // Checked in f1, f2, f3 order; set_friends_amount leaves at most one of them active, and
        // activeInHierarchy also requires this node to be active.
        if (f1.activeInHierarchy)
        {
            _friends = this.f1.GetComponentsInChildren<PveFriendItem>();
        }
        else if(f2.activeInHierarchy)
        {
            _friends = this.f2.GetComponentsInChildren<PveFriendItem>();
        }
        else if(f3.activeInHierarchy)
        {
            _friends = this.f3.GetComponentsInChildren<PveFriendItem>();
        }

        for (int i = 0; i < _friends.Length; i++)
        {
            _friends[i].set_connection(this);
        }
    }

    /// <summary>
    /// Called by a PveFriendItem when it is pressed; opens the same invite dialog as on_show, with
    /// this node's data under pve_data.
    /// </summary>
    public void on_invite(PveFriendItem caller)
    {
        Hashtable t = new Hashtable();
        t.Add("pve_data", this.data);
        GenericBaseDialog<OpenMapReqeustDialog>.show_dialog(t);
    }
}
