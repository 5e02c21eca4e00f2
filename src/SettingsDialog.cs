/*
 * A full-screen settings dialog whose buttons toggle sound, music, language, damage numbers,
 * camera, graphics quality and social integrations, and that opens the FAQ, support, name change,
 * developer and editor screens. Start wires each UIButtonMessage to a handler by method name, then
 * update_buttons writes localized captions and on/off colours, and refresh updates the integration
 * buttons. Most toggle handlers change a global setting and then call update_buttons, so the
 * captions follow the new state. Optional widgets are checked with Unity's object-to-bool
 * conversion before use, so an unassigned reference is skipped. Closing runs save and may show a
 * restart prompt before the base close.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class SettingsDialog : GenericBaseDialog<SettingsDialog>
{
    public UILabel m_audio;
    public UILabel m_music;
    public UILabel m_lang;
    public UILabel m_fb;
    public UILabel m_network;
    public UILabel m_dmg;
    public UILabel m_cam;
    public UILabel m_title;
    public UILabel m_settings_menu_help;
    public UILabel m_graph_quality;
    public UILabel m_change_name;
    public UILabel m_ok_network;
    public UIButtonMessage m_b_audio;
    public UIButtonMessage m_b_music;
    public UIButtonMessage m_b_lang;
    public UIButtonMessage m_b_fb;
    public UIButtonMessage m_b_acheiv_gc;
    public UIButtonMessage m_b_acheiv_gp;
    public UIButtonMessage m_b_dmg;
    public UIButtonMessage m_b_cam;
    public UIButtonMessage m_b_graph_quality;
    public UIButtonMessage m_b_change_name;
    public UIButtonMessage m_b_ok_integration;
    public UIButtonMessage m_b_dev;
    public UIButtonMessage m_b_editor;


    /// <summary>
    /// Cast with as, so it is null when the current API is not a MobileNetwork. refresh and
    /// init_mob_acheivments return early in that case.
    /// </summary>
    socialapi.MobileNetwork network;
    bool should_restart;

    public static string get_prefab_path()
    {
        // Each platform loads its own prefab, and the two can differ in which optional widgets
        // they assign.
        if (Config.is_mobile)
            return "Dialogs/SettingsDialogMobile";
        else
            return "Dialogs/SettingsDialogWeb";
    }

    public void audio() {
        MonoSingleton<SoundManager>.Instance.mute_sound();
        // Like the other toggles, this re-reads the global state right away so the button colour
        // and caption match it.
        update_buttons();
    }

    public void music() {
        MonoSingleton<SoundManager>.Instance.mute_music();
        update_buttons();
    }

    public void lang() {
        LanguageManager.next_lang();
        update_buttons();
    }

    public void color()
    {
        // Opens the picker with null parameters, stacked over this dialog.
        GenericBaseDialog<ColorPickDialogMobile>.show_dialog(null);
    }

    private void fb() {
        // Unlike the other toggles it does not call update_buttons; the Facebook button caption is
        // set in refresh.
        Singleton<IntegrationManager>.Instance.toggle_integration("fb");
    }

    public void dmg() {
        SettingsManager.show_damage_float_text = !SettingsManager.show_damage_float_text;
        update_buttons();
    }

    public void cam() {
        Config.camera_manager.next_cam();
        update_buttons();
    }

    /// <summary>
    /// Rewrites every caption from LanguageManager, so calling it after lang() relocalizes the
    /// whole dialog.
    /// </summary>
    public void update_buttons() {
        if (m_lang)
        {
            m_lang.text = LanguageManager.get_key("settings_menu_lang");
            // The language row and its button are hidden when only one language is available.
            bool show_lang = SharedConfig.avaliable_language.Count() > 1;
            m_lang.cachedGameObject.SetActive(show_lang);
            m_b_lang.gameObject.SetActive(show_lang);
        }

        m_music.text = LanguageManager.get_key("settings_menu_music");
        m_title.text = LanguageManager.get_key("settings_menu_title");
        m_audio.text = LanguageManager.get_key("settings_menu_audio");
        m_cam.text = LanguageManager.get_key("settings_menu_cam");
        m_dmg.text = LanguageManager.get_key("settings_menu_dmg");
        if (m_fb)
            m_fb.text = LanguageManager.get_key("settings_menu_fb");
        m_graph_quality.text = LanguageManager.get_key("settings_graphics_label");
        m_change_name.text = LanguageManager.get_key("change_nickname");
        

        if (m_ok_network) m_ok_network.text = LanguageManager.get_key("odnoklassniki");
        if (m_network)
            m_network.text = network.google_play_games_api.isConnected() ? LanguageManager.get_key("settiong_menu_integration_on") : LanguageManager.get_key("settiong_menu_integration_off");

        m_settings_menu_help.text = LanguageManager.get_key("settings_menu_additional_texts");

        // An enabled setting gets a blue sprite and "text_on"; for example, muted sound shows
        // "text_off" on red.
        update_button(m_b_audio, (Config.sound_muted ? LanguageManager.get_key("text_off") : LanguageManager.get_key("text_on")) , (Config.sound_muted == false));
        update_button(m_b_music, (Config.music_muted ? LanguageManager.get_key("text_off") : LanguageManager.get_key("text_on")), (Config.music_muted == false));        
        update_button(m_b_dmg, (!SettingsManager.show_damage_float_text ? LanguageManager.get_key("text_off") : LanguageManager.get_key("text_on")), SettingsManager.show_damage_float_text == true);
        // The camera, language and quality buttons always stay blue and only show the current
        // value's name.
        update_button(m_b_cam, Config.camera_manager.current_cam_name, true);
        if (m_b_lang)
            update_button(m_b_lang, LanguageManager.get_key("language"), true);
        // FAQ and support are set up again here rather than in Start, so their captions follow a
        // language change.
        setup_button(m_FAQ, "FAQ", LanguageManager.get_key("settings_menu_faq"), "text");
        setup_button(m_support, "support", LanguageManager.get_key("settings_menu_help"), "text");   
        update_button(m_b_graph_quality, QualityManager.get_current_quality_name(), true);

    }

    /// <summary>
    /// Uses the first UILabel and the first UISprite found under the button. Either one may be
    /// absent and is then left alone.
    /// </summary>
    public void update_button(UIButtonMessage btn, string text, bool state = true) {
        UILabel l = btn.GetComponentInChildren<UILabel>();
        UISprite s = btn.GetComponentInChildren<UISprite>();
        if (s != null) s.spriteName = state ? "button_hud_blue" : "button_hud_red";
        if (l != null) l.text = text;
    }

    public UIButtonMessage m_FAQ;
    public UIButtonMessage m_support;
    public UIButtonMessage close_btn;

    public override void Start()
    {
        base.Start();
        // Resolved before update_buttons, which reads network for the m_network label.
        network = socialapi.DORDAVIOSocApi.api as socialapi.MobileNetwork;
        // The close button goes through reset and then close, so save and the restart check still
        // run.
        setup_button(close_btn, "reset");
        setup_button(m_b_cam, "cam");

        if (m_b_fb)
        {
            setup_button(m_b_fb, "fb");
            setuo_button_icon(m_b_fb, "icon_setting_ok", "icon");
        }

        if (m_b_acheiv_gp)
        {
            m_b_acheiv_gp.gameObject.SetActive(true);
            setup_button(m_b_acheiv_gp, "init_mob_acheivments");
            setuo_button_icon(m_b_acheiv_gp, "icon_setting_gp", "icon");
        }

        if (m_b_ok_integration)
        {
            setup_button(m_b_ok_integration, "on_ok_toggle");
        }

        

        if (m_b_lang)
        {
            setup_button(m_b_lang, "lang");
        }
        setup_button(m_b_audio, "audio");
        setup_button(m_b_music, "music");
        setup_button(m_b_dmg, "dmg");
        setup_button(m_b_graph_quality, "g_quality");
        setup_button(m_b_change_name, "on_change_name");
        
        
        // Runs after all wiring so the first captions reflect the current settings.
        update_buttons();

        setup_button(m_b_dev, "on_dev");
        if ((bool)m_b_editor)
        {
            setup_button(m_b_editor, "on_editor");
        }
        
        // The developer button is always assigned, while the editor button is optional; both are
        // shown only when Config.is_dev.
        m_b_dev.gameObject.SetActive(Config.is_dev);
        if ((bool)m_b_editor)
        {
            m_b_editor.gameObject.SetActive(Config.is_dev);
        }
        // Fills in the integration buttons and the name-change visibility, which update_buttons
        // does not cover.
        refresh();
    }

    void on_dev()
    {
        GenericBaseDialog<DevDialog>.show_dialog(null);
    }

    void on_editor()
    {
        MonoSingleton<EditorManager>.Instance.enabled_edtior();
        // Turns the editor on first, then closes the dialog.
        close();
    }
    public void FAQ()
    {
        socialapi.DORDAVIOSocApi.go_faq();
    }

    public void support()
    {
        socialapi.DORDAVIOSocApi.submit_to_support();
    }

    /// <summary>
    /// Declared without override, so calls made through this class run save and the restart check
    /// before base.close.
    /// </summary>
    public void close()
    {
        save();
        if (should_restart)
            show_restart_dialog();

        base.close();
    }

    private void show_restart_dialog()
    {
        Hashtable data = new Hashtable();
        data.Add("title", LanguageManager.get_key("settings_restart_dialog_title"));
        data.Add("text", LanguageManager.get_key("settings_restart_dialog_text"));
        data.Add("ok_label", LanguageManager.get_key("yes"));
        data.Add("cancel_label", LanguageManager.get_key("no"));
        // Answering yes calls Config.scene.restart_game; answering no just dismisses the alert.
        data.Add("on_ok", new SimpleDelegate(Config.scene.restart_game));
        GenericBaseDialog<AlertDialog>.show_dialog(data);
    }
    
    public override void refresh()
    {
        base.refresh();

        // Integration buttons exist only in the mobile layout. When network is null the early
        // return also skips the name-change line below.
        if (Config.is_mobile)
        {
            if (network == null)
            {
                Debug.LogWarning("Api is not mobile!");
                return;
            }
            bool gp = false;
            
            gp = Singleton<IntegrationManager>.Instance.is_full_integrated("gpg");
            m_network.text = gp ? LanguageManager.get_key("settiong_menu_integration_on") : LanguageManager.get_key("settiong_menu_integration_off");
            update_button(m_b_fb, network.facebook_api.isConnected() ? LanguageManager.get_key("settiong_menu_integration_on") : LanguageManager.get_key("settiong_menu_integration_off"), network.facebook_api.isConnected());
            // gp is reused for the second integration; m_b_ok_integration is green only when "od"
            // is fully integrated.
            gp = Singleton<IntegrationManager>.Instance.is_full_integrated("od");
            if (m_b_ok_integration)
                update_button(m_b_ok_integration, gp ? LanguageManager.get_key("settiong_menu_integration_on") : LanguageManager.get_key("settiong_menu_integration_off"), gp);
        }
        // The name-change button is visible only while the user may change their name, and
        // on_change_name checks the same flag again.
        m_b_change_name.gameObject.SetActive(Config.app_user.can_change_name);
    }

    public void init_mob_acheivments() {
        if (network == null)
        {
            Debug.LogWarning("Api is not mobile!");
            return;
        }
        // Toggles the "gpg" integration. Its caption is updated by refresh, not here.
        Singleton<IntegrationManager>.Instance.toggle_integration("gpg");
    }

    void on_google_account_change(SimpleEvent ev)
    {
        // Rebuilds the integration captions when the event arrives.
        refresh();
    }
    public void quality_selected(string item)
    {
        // Unlike g_quality, this sets a quality by name and does not refresh the button caption.
        QualityManager.set_quality(item);

    }
    public void reset() {
        close();
    }

    public void save() {
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }
    public void g_quality()
    {
        // Cycles to the next quality level, then refreshes captions so the button shows the new
        // name.
        QualityManager.set_next_quality();
        update_buttons();
    }

    void on_change_name()
    {
        if (Config.app_user.can_change_name)
        {
            Hashtable ht = new Hashtable();
            // The flag is passed as the string "true", not as a bool.
            ht.Add("show_warning", "true");
            GenericBaseDialog<ChangeNameDialog>.show_dialog(ht);
        }
    }

    #region odnoklassniki
    void on_ok_toggle()
    {
        Singleton<IntegrationManager>.Instance.toggle_integration("od");
        // Refreshes right after toggling so the button caption and colour match the new state.
        refresh();
    }
    #endregion

}
