/*
 * Keeps one color picker panel and the player's chosen color in static fields shared by every
 * instance. Start fills the panel with one ColorItem per configured color, registers instance and
 * hides itself. Showing it through Visible highlights the item matching the app user's color.
 * color_change queues set_color, moves the highlight and calls ColorItem.OnColorChange.
 */
using UnityEngine;
using System.Collections;
using Extensions;

public class ColorPicker : MonoBehaviour {
    public static ColorPicker instance;
    static UISprite last_color_bg;
    static int current_color;

    public static int CurrentColor {
        get {
            return current_color;
        }
    }

    void Start() {
        GameObject colorItemPref = (GameObject)ResourcesManager.GetPrefab("UIItems/ColorItem");

        foreach (int color in SharedConfig.colors) {
            GameObject go = NGUITools.AddChild(gameObject, colorItemPref);
            ColorItem item = go.GetComponent<ColorItem>();
            item.init(color);
        }
        instance = this;
        gameObject.SetActive(false);
    }
    
    public bool Visible {
        get {
            return gameObject.activeSelf;
        }
        set {
            if (gameObject.activeSelf == value) return;

            // Items are rescanned only when nothing is highlighted yet or the user's color has
            // changed since the last pick.
            if (last_color_bg == null || current_color != (int)Config.app_user.color) {
                foreach (Transform t in transform) {
                    ColorItem item = t.GetComponent<ColorItem>();
                    if ((int)Config.app_user.color == ColorExtensions.GetIntColor(item.color.color)) {
                        item.bg.color = Color.green;                
                        if (last_color_bg != null) {
                            last_color_bg.color = Color.white;
                        }
                        last_color_bg = item.bg;
                        current_color = (int)Config.app_user.color;
                    }
                }
            }
            gameObject.SetActive(value);
        }
    }

    public static void color_change(Color color, UISprite bg) {
        Config.request_queue.add_queued_command("set_color", 
            new Hashtable() {
                {"color", ColorExtensions.GetIntColor(color)}
            },
            null,
            null);
        if (last_color_bg != null) {
            last_color_bg.color = Color.white;
        }
        last_color_bg = bg;
        current_color = ColorExtensions.GetIntColor(color);
        // OnColorChange is invoked directly, so it must be assigned before any color is picked.
        ColorItem.OnColorChange(color);
        
        Debug.Log("change " + color.ToString());
    }
}
