/*
 * Darkens the screen around a highlighted rectangle. Sprite c is sized to the rectangle and the
 * other four sprites are sized to the areas around it, reaching past the screen edges.
 * highlight_rect draws a fixed rectangle. highlight_object stores a transform, and Update redraws
 * the rectangle around it whenever it moves. hide_hightlight fades the panel alpha to 0 and
 * deactivates the overlay when the fade ends.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class TutorialOverlay : MonoBehaviour {
    public UISprite        t;
    public UISprite        l;
    public UISprite        c;
    public UISprite        r;
    public UISprite        d;
    public UIPanel         panel;
    Transform              _target;
    Rect                   _target_rect;
    Vector3                _last_position = Vector3.zero;
    /// <summary>
    /// Pixel overlap added so the surrounding sprites reach past the screen edges and below the
    /// rectangle.
    /// </summary>
    int error = 6;

	// Use this for initialization
	void Start () {
		
	}
    
    /// <summary>
    /// Clearing _target stops Update from redrawing; Complete finishes any running fade before the
    /// fade-out starts.
    /// </summary>
    public void hide_hightlight() {
        _target = null;
        HOTween.Complete(panel);
        var parms = new TweenParms();
        parms.OnComplete(on_tween_complite);
        parms.NewProp("alpha", 0f);
        HOTween.To(panel, 0.4f, parms);
    }

    void on_tween_complite(TweenEvent ev) {
        this.gameObject.SetActive(false);
    }

    public void highlight_object(GameObject obj, Rect size) {
        HOTween.Complete(panel);
        this.gameObject.SetActive(true);
        _target      = obj.transform;
        _target_rect = size;
        // NaN never compares equal, so the next Update always draws the rectangle.
        _last_position = new Vector3(float.NaN, float.NaN, float.NaN);
    }

    /// <summary>
    /// Fades the panel to alpha 0.7 and lays out the five sprites around the rounded rectangle,
    /// using screen coordinates with y measured down from the top.
    /// </summary>
    public void highlight_rect(Rect rect) {
        HOTween.Complete(panel);
        this.gameObject.SetActive(true);
        HOTween.To(panel, 0.5f, "alpha", 0.7f);
		rect = rect.RountRect();
        Rect screen = new Rect(0, 0, Screen.width, Screen.height);
        set_sprite_rect(c, rect);
        // Area below the rectangle down to the screen bottom, plus error.
        set_sprite_rect(d, new Rect(rect.x, rect.yMax, rect.width, screen.height - rect.yMax + error));
        set_sprite_rect(t, new Rect(rect.x, 0, rect.width, rect.y));
        // Left and right strips cover the full screen height plus error on both ends; the top and
        // bottom pieces span only the rectangle's width.
        set_sprite_rect(l, new Rect(-error, -error, rect.x + error, screen.height + error*2));
        set_sprite_rect(r, new Rect(rect.xMax, -error, screen.width - rect.xMax + error, screen.height + error*2));
        // Scaled by current_scale to match the GUI scale.
        transform.localScale = new Vector3(Config.gui_manager.current_scale, Config.gui_manager.current_scale, Config.gui_manager.current_scale);
    }
	
	void set_sprite_rect(UISprite sprite, Rect rect) {
		// y is negated because the rectangle's y runs down from the top while the sprite's local y
		// runs upward.
		sprite.cachedTransform.localPosition = new Vector3(Mathf.FloorToInt(rect.x), Mathf.FloorToInt(-rect.y), 0);
		sprite.width = Mathf.FloorToInt(rect.width);
		sprite.height = Mathf.FloorToInt(rect.height);
	}

	// Update is called once per frame
	public void Update () {
        // Redraws only when the target has moved since the last draw.
        if (_target && _target.position != _last_position) {
            Vector3 g_pos = UICamera.currentCamera.WorldToScreenPoint(_target.position);
            // Centres the rectangle on the target's screen point, then adds the rect offset. Sizes
            // are divided by current_scale. Example at scale 1: screen x 400 and width 100 give x
            // 350. y is flipped via Screen.height.
            highlight_rect(new Rect( g_pos.x - _target_rect.width/2/Config.gui_manager.current_scale + _target_rect.x,
                                     Screen.height - g_pos.y - _target_rect.height/2/Config.gui_manager.current_scale + _target_rect.y,
                                     _target_rect.width/Config.gui_manager.current_scale,
                                     _target_rect.height/Config.gui_manager.current_scale));
            _last_position = _target.position;
        }
	}
}
