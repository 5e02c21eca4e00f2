/*
 * Screen control buttons for fullscreen, sound, music, zoom and settings. Each handler acts and,
 * for the toggles, calls refresh, which syncs the icons and the fullscreen tooltip with the
 * current state. On mobile, refresh hides every button except settings and moves settings to the
 * fullscreen button's position.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class ScreenPanel : BaseGuiElement {
   public UIButtonMessage fullscreen_btn;
   public UIButtonMessage sound_toggle;
   public UIButtonMessage music_toggle;
   public UIButtonMessage zoom_in;
   public UIButtonMessage zoom_out;
   public UIButtonMessage settings;
   public UISprite        icon_fs;
   public UISprite        icon_music;
   public UISprite        icon_sound;

   public ScreenPanel()
	{

	}

   // Use this for initialization
   public override void Start () {
       setup_button(fullscreen_btn, "on_fullscreen");
       setup_button(sound_toggle, "on_sound_toggle");
       setup_button(music_toggle, "on_music_toggle");
       setup_button(zoom_in, "on_zoom_in");
       setup_button(zoom_out, "on_zoom_out");
       setup_button(settings, "on_settings");
       update_language();
   }

   void on_settings() {
       GenericBaseDialog<SettingsDialog>.show_dialog(null);
   }

   /// <summary>
   /// Zoom steps are 0.2 in either direction; lowering the camera zoom value is treated as zooming
   /// in.
   /// </summary>
   void on_zoom_in() {
       Config.field_camera.zoom -= 0.2f;
   }

   void on_zoom_out() {
       Config.field_camera.zoom += 0.2f;
   }
   
   /// <summary>
   /// to_fullscreen is taken before the switch so the tooltip offers the opposite mode. Going
   /// fullscreen uses the last entry in Screen.resolutions.
   /// </summary>
   void on_fullscreen() {
        bool to_fullscreen = !Screen.fullScreen;
        if (!Screen.fullScreen) {
            var res = Screen.resolutions[Screen.resolutions.Length - 1];
            Screen.SetResolution(res.width, res.height, true);
        } else {
            Screen.fullScreen = false;
        }
        setup_tooltip(fullscreen_btn.gameObject, (to_fullscreen ? LanguageManager.get_key("tooltip_windowed") : LanguageManager.get_key("tooltip_fullscreen")));
   }

   public void refresh() {
        // Icons are chosen from the current screen mode and the sound and music mute flags.
        icon_fs.spriteName      = (Screen.fullScreen   ? "icon_hud_fullscreen_on" : "icon_hud_fullscreen_off");
        icon_sound.spriteName   = (Config.sound_muted  ? "icon_hud_sound_on"      : "icon_hud_sound_off");
        icon_music.spriteName   = (Config.music_muted   ? "icon_hud_music_on"      : "icon_hud_music_off");
        icon_fs.MakePixelPerfect();
        icon_sound.MakePixelPerfect();   
        icon_music.MakePixelPerfect();
        if (Config.is_mobile) {
            fullscreen_btn.gameObject.SetActive(false);
            sound_toggle.gameObject.SetActive(false);
            music_toggle.gameObject.SetActive(false);
            zoom_in.gameObject.SetActive(false);
            zoom_out.gameObject.SetActive(false);
            // On mobile, settings takes the fullscreen button's place so no gap is left.
            settings.gameObject.transform.position = fullscreen_btn.gameObject.transform.position;
        }
        setup_tooltip(fullscreen_btn.gameObject, (Screen.fullScreen ? LanguageManager.get_key("tooltip_windowed") : LanguageManager.get_key("tooltip_fullscreen")));
   }

   /// <summary>
   /// mute_sound changes the sound state, and refresh then redraws the icon; on_music_toggle does
   /// the same for music.
   /// </summary>
   void on_sound_toggle() {
       MonoSingleton<SoundManager>.Instance.mute_sound();
       refresh();
   }

   void on_music_toggle() {
       MonoSingleton<SoundManager>.Instance.mute_music();
       refresh();
   }
   
   /// <summary>
   /// Same as the fullscreen button, plus a tutorial event.
   /// </summary>
   void on_tutorial_fullscreen() {
       on_fullscreen();
       TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("fullscreen_bt_clicked"));
   }

    /// <summary>
    /// Ends with refresh so the fullscreen tooltip also follows the new language.
    /// </summary>
    public override void update_language() {
        base.update_language();
        setup_tooltip(music_toggle.gameObject,  LanguageManager.get_key("tooltip_music"));
        setup_tooltip(sound_toggle.gameObject,  LanguageManager.get_key("tooltip_sounds"));
        setup_tooltip(settings.gameObject,      LanguageManager.get_key("tooltip_settings"));
        setup_tooltip(zoom_in.gameObject,       LanguageManager.get_key("tooltip_zoomin"));
        setup_tooltip(zoom_out.gameObject,      LanguageManager.get_key("tooltip_zoomout"));
        refresh();
    }
}
