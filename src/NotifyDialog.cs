/*
 * Shows a tutorial-style notice: a text bubble with an OK button beside a male or female guide
 * figure, set up from a Hashtable of options. init_dialog reads the options into fields and calls
 * refresh, which sizes the background, pins the figure to a bottom screen corner and moves the
 * text container to the requested side. Update calls refresh again whenever the screen size
 * changes. With the animate option, show starts the dialog offset sideways and tweens it in, and
 * animate_close tweens it back out before closing. Closing by button or back key runs the optional
 * on_close callback first.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class NotifyDialog : GenericBaseDialog<NotifyDialog> {
    public UILabel text;
    public UIButtonMessage ok_btn;
    public UIWidget tutorial_man;
    public UIWidget tutorial_woman;
    public UISprite bg;
    public Transform container;
    /// <summary>
    /// Callback taken from the on_close parameter and run by on_overlay_click before closing; it is
    /// null when the key is absent or the value is not a SimpleDelegate.
    /// </summary>
    private SimpleDelegate _on_close;
    private bool _animate;
    private bool _is_man;
    private bool _mirror;
    /// <summary>
    /// Anchor side for the text container; Center leaves the container where the prefab placed it.
    /// </summary>
    private UIAnchor.Side _side;

    /// <summary>
    /// Screen size as of the last refresh, compared in Update to detect a resolution change.
    /// </summary>
    private float old_screen_width;
    private float old_screen_height;
    /// <summary>
    /// Position the whole dialog is set to at the end of every refresh; set through Margin and zero
    /// by default.
    /// </summary>
    private Vector3 margin;

    /// <summary>
    /// Extra offset added to the container position, applied only when the side is not Center.
    /// </summary>
    private Vector3 _text_margin;
    /// <summary>
    /// Inset from the screen edge for side placement, e.g. Left at width 1280 and scale 1 puts the
    /// container at x = -640 + 300 = -340.
    /// </summary>
    private static float H_MARGIN = 300;
    private static float V_MARGIN = 150;
    /// <summary>
    /// Only the x sizes are used, as the sideways distance for the slide in and out.
    /// </summary>
    private static Vector2 npc_man_size = new Vector2(374, 462);
    private static Vector2 npc_woman_size = new Vector2(230, 428);
    public static string get_prefab_path() {
        return "Dialogs/NotifyDialog";
    }
    /// <summary>
    /// The callback runs only while the dialog is still open, so a click after closing does not
    /// fire it again.
    /// </summary>
    public override void on_overlay_click() {
        if (!_closed && _on_close != null) {
            _on_close();
        }

        close();
    }
    public override void show() {
        if (_animate) {
            PositionTween tween = this.gameObject.AddComponent<PositionTween>();
            tween.end_position = new Vector3(0, 0, 0);
            tween.durration = 0.3f;
            float mirror = _mirror ? (-1) : 1;
            // Start offset: the man starts 374 units left and the woman 230 units right, both
            // flipped by mirror (a mirrored man starts at x = +374); the PositionTween then moves
            // the dialog to the origin in 0.3 s.
            this.transform.localPosition = _is_man ? new Vector3(-1, 0, 0) * npc_man_size.x * mirror : new Vector3(1, 0, 0) * npc_woman_size.x * mirror;
        }

        // Raises the panel depth to 30, then calls fix_children_panels after the depth change.
        UIPanel panel = this.GetComponent<UIPanel>();
        panel.depth = 30;
        panel.fix_children_panels();
    }

    public override void init_dialog(System.Collections.Hashtable param) {
        old_screen_width = Screen.width;
        old_screen_height = Screen.height;
        // man, animate and mirror are turned on by key presence alone, so a key whose value is
        // false still enables the option.
        _is_man = param.ContainsKey("man");
        _animate = param.ContainsKey("animate");
        _mirror = param.ContainsKey("mirror");
        if (param.ContainsKey("margin")) {
            _text_margin = (Vector3)param["margin"];
        } else {
            _text_margin = Vector3.zero;
        }
        // text is required: a missing key gives null and ToString throws.
        text.text = param["text"].ToString();
        if (param.Contains("side")) {
            // The side value must be a boxed int; it is unboxed and then cast to UIAnchor.Side.
            _side = (UIAnchor.Side)(int)param["side"];
        } else {
            _side = UIAnchor.Side.Center;
        }

        _on_close = param.ContainsKey("on_close") ? (param["on_close"] as SimpleDelegate) : null;

        // no_lock hides the OK button; the dialog can still close through on_back or hide.
        if (param.ContainsKey("no_lock")) {
            ok_btn.gameObject.SetActive(false);
        } else {
            ok_btn.gameObject.SetActive(true);
        }
        // The OK button calls on_overlay_click, so it shares the callback-then-close path.
        setup_button(ok_btn, "on_overlay_click", LanguageManager.get_key("tutorial_next"), "text");

        // Exactly one figure is active, chosen by the man flag.
        tutorial_man.cachedGameObject.SetActive(_is_man);
        tutorial_woman.cachedGameObject.SetActive(!_is_man);
        refresh();
    }

    public override void refresh() {
        // The background follows the label height with 20 units of padding on each side and a
        // floor of 80: a text height of 30 gives 80 and 100 gives 140. The button sits 28 below
        // the lower edge, e.g. y = -98 for 140.
        float label_height = Mathf.Max(80, text.height + 40);
        bg.height = Mathf.RoundToInt(label_height);

        ok_btn.transform.localPosition = new Vector3(0, -label_height / 2 - 28, 0);
        float mirror = _mirror ? (-1) : 1;
        // The sign of the figure's x scale comes from mirror, and the figure is pinned to a bottom
        // corner: man on the left, woman on the right with an 18-unit inset, sides swapped by
        // mirror. At width 1024 and scale 1 the man sits at x = -512, or +512 when mirrored.
        if (_is_man) {
            Vector3 tm_scale = tutorial_man.cachedTransform.localScale;
            tutorial_man.cachedTransform.localScale = new Vector3(Mathf.Abs(tm_scale.x) * mirror, tm_scale.y, tm_scale.z);
            tutorial_man.cachedTransform.localPosition = new Vector3(-Screen.width / 2 * mirror * Config.gui_manager.current_scale, -Screen.height / 2 * Config.gui_manager.current_scale, 0);
        } else {
            Vector3 tw_scale = tutorial_woman.cachedTransform.localScale;
            tutorial_woman.cachedTransform.localScale = new Vector3(Mathf.Abs(tw_scale.x) * mirror, tw_scale.y, tw_scale.z);
            tutorial_woman.cachedTransform.localPosition = new Vector3(Screen.width / 2 * mirror * Config.gui_manager.current_scale - (18 * mirror), -Screen.height / 2 * Config.gui_manager.current_scale, 0);
        }

        float dx = 0;
        float dy = 0;

        // Horizontal and vertical offsets are chosen separately, so a corner side sets both while
        // Left or Top sets only one.
        if (_side != UIAnchor.Side.Center) {
            switch (_side) {
                case UIAnchor.Side.Left:
                case UIAnchor.Side.TopLeft:
                case UIAnchor.Side.BottomLeft:
                    dx = -Screen.width / 2 * Config.gui_manager.current_scale + H_MARGIN;
                    break;
                case UIAnchor.Side.Right:
                case UIAnchor.Side.TopRight:
                case UIAnchor.Side.BottomRight:
                    dx = Screen.width / 2 * Config.gui_manager.current_scale - H_MARGIN;
                    break;
            }

            switch (_side) {
                case UIAnchor.Side.Top:
                case UIAnchor.Side.TopLeft:
                case UIAnchor.Side.TopRight:
                    dy = Screen.height / 2 * Config.gui_manager.current_scale - V_MARGIN;
                    break;
                case UIAnchor.Side.Bottom:
                case UIAnchor.Side.BottomLeft:
                case UIAnchor.Side.BottomRight:
                    dy = -Screen.height / 2 * Config.gui_manager.current_scale + V_MARGIN;
                    break;

            }

            container.transform.localPosition = new Vector3(dx, dy, 0) + _text_margin;
        }

        // Applied on every refresh, so a new Margin value takes effect only at the next refresh.
        this.transform.localPosition = margin;


    }


    public override void hide() {
        this.close();
    }

    public override void animate_close() {
        // Tweens to the same sideways offset that show starts from, over 0.4 s, and closes only
        // when the tween completes.
        float mirror = _mirror ? (-1) : 1;

        Vector3 pos = _is_man ? (new Vector3(-1, 0, 0) * npc_man_size.x * mirror) : (new Vector3(1, 0, 0) * npc_woman_size.x * mirror);
        TweenParms parms = new TweenParms();
        parms.NewProp("localPosition", pos);
        parms.OnComplete(on_animated_close);
        HOTween.To(this.transform, 0.4f, parms);
    }

    private void on_animated_close(TweenEvent ev) {
        this.close();
    }

    public override bool show_overlay {
        get { return false; }
    }

    void Update() {
        //Если поменяли разрешение, то пересчитать позиции
        if (Screen.width != old_screen_width || Screen.height != old_screen_height) {
            // The new size is stored after refresh, so refresh runs once per change rather than
            // every frame.
            refresh();
            old_screen_width = Screen.width;
            old_screen_height = Screen.height;
        }
    }

    public override void on_back() {
        // The back key behaves like the OK button.
        on_overlay_click();
    }


    public Vector3 Margin {
        get {
            return margin;
        }
        set {
            margin = value;
        }
    }
    public override void play_open_sound() {
        SoundManager.Instance.play("gui/tutorial_window");
    }

}
