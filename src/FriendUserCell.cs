/*
 * Fills one friend row from a SocApiUser. init shows the name, rank icon and level, starts an
 * asynchronous photo load whose "loaded" event fills the avatar, and binds the buttons to private
 * handlers by their method names. refresh decides separately whether the gift button is visible,
 * and it reads _user, so init must have run first. The clan icon and clan button are set up only
 * for a positive clan id; otherwise the icon is hidden.
 */
using System.Collections;
using UnityEngine;
using socialapi;

public class FriendUserCell : BaseGuiElement {

    public UIButtonMessage visit_button;
    public UILabel name_label;
    public UITexture avatar;
    public UISprite rang_icon;
    public UILabel level_label;
    public ClanIcon clan_icon;
    public UIButtonMessage go_to_clan;
    public UIButtonMessage make_gift;

    private SocApiUser _user;
    private ImageLoader _loader;

    public virtual void init(SocApiUser user) {

        _user = user;

        name_label.text = user.first_name;

        // A null or empty photo URL skips loading, so _loader stays null and the avatar keeps
        // whatever texture it already had.
        if (!string.IsNullOrEmpty(_user.photo)) {
            _loader = new ImageLoader(_user.photo);
            _loader.addEventListener("loaded", on_photo_loaded);
            _loader.load();
        }

        rang_icon.spriteName = "human_rank_" + User.rank_by_level(user.level);
        rang_icon.MakePixelPerfect ();
	// This runs after MakePixelPerfect, so the icon ends at 65% of its pixel-perfect scale.
	rang_icon.transform.localScale = rang_icon.transform.localScale * 0.65f;

        level_label.text = user.level.ToString () + " " + LanguageManager.get_key ("short_level");

        // A clan_id of zero or below counts as no clan.
        if (user.clan_id > 0) {
            clan_icon.icon = user.clan_icon;
	    setup_tooltip(clan_icon.gameObject, user.clan_name);
            setup_button(go_to_clan, "open_clan_window");
        } else {
            clan_icon.gameObject.SetActive (false);
        }

        setup_button(visit_button, "show_popup");
        setup_button(make_gift, "on_make_gift");
    }
    
    private void open_clan_window() {
        Hashtable param = new Hashtable();
        param.Add("clan_to_show", _user.clan_id);
        GenericBaseDialog<ClanDialog>.show_dialog(param);
    }

    public void OnDisable() {

    }

    public virtual void refresh() {
        
        bool show_gift = false;
        // The gift button shows only when some daily gift is available, the user is not the
        // viewer, and the user is in the app friend list. Even then, flag 2 set on the
        // FriendsAllList entry hides it.
        if (DailyGiftsManager.Instance.is_any_gift_avaliable() && _user.network_id != Config.viewer_id &&
            FriendsAppList.issetFriendById(_user.network_id)) {
            show_gift = !FriendsAllList.getFriendById(_user.network_id).hasFlag(2);
        }
        make_gift.gameObject.SetActive(show_gift);
    }

    private void on_photo_loaded(SimpleEvent e) {
        // Unity's object test returns false for a destroyed component, so a photo that arrives
        // after the avatar is gone is ignored.
        if (avatar) {
            avatar.mainTexture = _loader.image;
            AvatarHelper.scale_avatar(avatar);
        }
    }

    private void show_popup() {
        UserPopup.show_at(this.transform, _user.network_id);
    }

    private void on_make_gift() {
        Hashtable param = new Hashtable();
        param.Add("friend", _user);
        GenericBaseDialog<DailyGiftDialog>.show_dialog(param);
    }

    private void view_user() {
        Config.scene.view_user(_user.network_id);
    }
}
