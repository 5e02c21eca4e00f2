/*
 * Shows one friend slot of a PVE node, holding a friend's photo, a bot image or nothing, and
 * relays presses to the PveDialogItem set through set_connection. Photos load asynchronously
 * through ImageLoader and arrive in on_photo_loaded.
 */
using UnityEngine;

public class PveFriendItem : BaseGuiElement
{

    public UITexture friend_icon;
    public UISprite background;
    public UIButtonMessage button;
    public Texture2D bot_image;
    private ImageLoader _loader;

    private PveDialogItem owner;

    public override void Start() {
        string tooltip_text = LanguageManager.get_key("add_friend_tooltip");

        setup_tooltip(gameObject, tooltip_text);
        setup_button(button, "on_pressed");
    }

    public void set_connection(PveDialogItem processor)
    {
        owner = processor;
    }

    /// <summary>
    /// owner must have been set by set_connection before the first press.
    /// </summary>
    public void on_pressed()
    {
        owner.on_invite(this);
    }

    public void init_friend(string friend_id)
    {
        // An id of "0" shows the bot image, a known friend with a valid photo starts a load, and
        // any other non-empty id falls back to the bot image. A null or empty id leaves the icon
        // and background as they were.
        if (friend_id == "0") {
            friend_icon.mainTexture = bot_image;
            friend_icon.color = Color.white;
        } else if (!string.IsNullOrEmpty(friend_id)) {
            var friend = socialapi.FriendsAllList.getFriendById(friend_id);
            if (friend != null && friend.is_photo_valid()) {
                _loader = new ImageLoader(friend.photo, true);
                _loader.addEventListener("loaded", on_photo_loaded);
                _loader.load();
            } else {
                friend_icon.mainTexture = bot_image;
                friend_icon.color = Color.white;
            }
        }

        if(background != null && !string.IsNullOrEmpty(friend_id)) {
            NGUITools.SetActive(background.gameObject, true);
            // Keeps the frame at least 10% larger than the icon: an icon 100 wide with a
            // background 105 wide gives 1.05, so both sides become 110.
            if(((float)background.width/friend_icon.width) < 1.1f) {
                background.width = Mathf.FloorToInt(friend_icon.width * 1.1f);
                background.height = Mathf.FloorToInt(friend_icon.height * 1.1f);
            }
        }
    }

    /// <summary>
    /// Detaching the listener stops a load that finishes after the slot is disabled from setting
    /// the icon.
    /// </summary>
    public void OnDisable() {
        if (_loader != null){
            _loader.removeEventListener("loaded", on_photo_loaded);
        }
    }

    void on_photo_loaded(SimpleEvent e)
    {
        friend_icon.color = Color.white;
        friend_icon.mainTexture = _loader.image;
        AvatarHelper.scale_avatar(friend_icon);
    }
}
