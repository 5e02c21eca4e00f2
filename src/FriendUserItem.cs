/*
 * Builds a row for choosing a friend to ask for help. init shows the name, loads the photo
 * asynchronously into the avatar and labels the button from a language key. Pressing the button
 * hands the user back through the callback given to init. set_lock marks the friend as used: it
 * shows the lock text, hides the button and dims the avatar.
 */
using UnityEngine;
using socialapi;

public class FriendUserItem : BaseGuiElement {
    public UIButtonMessage ask_help_btn;
    public UILabel name_label;
    public UILabel lock_text;
    public UITexture avatar;
    public GameObject used_container;

    private SocApiUser _user;
    private ImageLoader _loader;
    private SocApiUserDelegate _callback;

    public virtual void init(SocApiUser user, SocApiUserDelegate callback, string btn_label) {
        _user = user;
        _callback = callback;

        name_label.text = user.first_name;
	used_container.SetActive(false);

        if (!string.IsNullOrEmpty(_user.photo)) {
            _loader = new ImageLoader(_user.photo);
            _loader.addEventListener("loaded", on_photo_loaded);
            _loader.load();
        }

        setup_button(ask_help_btn, "ask_help", LanguageManager.get_key(btn_label), "text");
    }

    public void OnDisable() {
        // The listener is removed only when a loader exists and this object itself is inactive,
        // not when only a parent was switched off.
        if (_loader != null && !gameObject.activeSelf) {
            _loader.removeEventListener("loaded", on_photo_loaded);
        }
    }

    private void on_photo_loaded(SimpleEvent e) {
        avatar.mainTexture = _loader.image;
        AvatarHelper.scale_avatar(avatar);
    }

    private void ask_help() {
        _callback(_user);
    }

    public void set_lock(string text) {
	used_container.SetActive(true);
        lock_text.text = text;
        ask_help_btn.gameObject.SetActive(false);
        // Half grey at half alpha is the visual mark for a friend that can't be picked.
        avatar.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

}
