/*
 * Provides the shared dialog behaviour: scaling the dialog so its content fits the virtual screen,
 * an optional grow-and-fade entrance, and activate, hide and close with matching callbacks.
 * Subclasses change behaviour by overriding animate, IsFullScreen, show_overlay, init_dialog,
 * refresh and OnCompleteAnim. Owners hook on_active, on_hide and on_close to follow the dialog's
 * lifetime. close destroys the game object and fires on_close at most once per dialog, guarded by
 * _closed.
 */
using UnityEngine;
using System;
using System.Collections;
using Holoville.HOTween;

public delegate void OnCloseDelegate(BaseDialog dlg);
public delegate void OnHideDelegate(BaseDialog dlg);
public delegate void OnActiveDelegate (BaseDialog dlg);

/// <summary>
/// Base dialog - handles dialog resize, and btn setup
/// </summary>

public class BaseDialog : BaseGuiElement
{
	public OnCloseDelegate on_close;
	public OnHideDelegate on_hide;
	public OnActiveDelegate on_active;
	public UISprite background;
	public UIPanel content;
	public float min_content_height = 600;
	public float min_content_width = 800;
	/// <summary>
	/// Set by close and close_all; close returns early once it is set, so Destroy and on_close do
	/// not repeat.
	/// </summary>
	protected bool _closed;
	/// <summary>
	/// Makes show run its animation at most once per dialog.
	/// </summary>
	protected bool _animated_in; // is animated in

	/// <summary>
	/// Holds the background's designed size so the entrance tween can grow it back from 1x1 to this
	/// size.
	/// </summary>
	private Vector2 _background_base_scale;
	private bool _is_loading;
	
	public override void Start()
	{
	}
	
	/// <summary>
	/// Here we set the dialog size and refresh UI elements (recalculate panels)
	/// </summary>
	public virtual void on_resolution_changed()
	{
		resize_dialog ();
	}

	public void resize_dialog ()
	{
		float scale = get_aspect();
		transform.localScale = new Vector3(scale ,scale ,scale);		
		Config.gui_3d_manager.refresh();
	}

	/// <summary>
	/// Each axis factor stays 1 unless the virtual screen is smaller than the minimum, and the
	/// smaller factor wins so both axes fit; e.g. virtual 480x960 against 600x800 gives 0.8 and 1,
	/// so 0.8. The result is never above 1.
	/// </summary>
	private float get_aspect()
	{
		float scale;	
		float scale_h = 1;
		float scale_w = 1;
		if (Config.gui_manager.screen_virtual_height < min_content_height)
			scale_h = Config.gui_manager.screen_virtual_height / min_content_height;
		if (Config.gui_manager.screen_virtual_width < min_content_width)
			scale_w = Config.gui_manager.screen_virtual_width / min_content_width;
		scale = (scale_h < scale_w ? scale_h : scale_w);
		return scale;
	}

	public float dialog_scale
	{
		get
		{
			return get_aspect();
		}
	}

	public virtual bool IsFullScreen
	{
		get
		{
			return false;
		}
	}

	/*
	 * animated appearance
	 */

	public virtual void show()
	{
		// Does nothing unless a subclass returns true from animate, as BuyDialog does.
		if (!animate || _animated_in)
			return;
		_background_base_scale = background.dimension;
		background.dimension = new Vector2(1, 1);
		HOTween.To (background, 0.1f, 
		     new TweenParms ()
		     .NewProp ("dimension", _background_base_scale)
		     );
		// Content is hidden, then faded in after a 0.1 s delay so it appears once the background
		// has finished growing; OnCompleteAnim runs when the fade ends.
		content.alpha = 0;
		HOTween.To (this, 0.1f, new TweenParms ()
		            .Delay (0.1f)
		            .NewProp ("content_alpha", 1)
		            .OnComplete(OnCompleteAnim)
		            );
		_animated_in = true;
	}

	/// <summary>
	/// called after show animation
	/// </summary>
	public virtual void OnCompleteAnim()
	{
	}

	/// <summary>
	/// HOTween reaches this property by the name "content_alpha" in show, so renaming it would
	/// silently stop the fade.
	/// </summary>
	public float content_alpha
	{
		get
		{
			return content.alpha;
		}
		set
		{
			content.alpha = value;
		}
	}
	
	public virtual bool animate
	{
		get
		{
			return false;
		}
	}

	public virtual void play_open_sound()
	{
		SoundManager.Instance.play("gui/dialog_open");
	}

	/// <summary>
	/// activate and hide only toggle the game object without destroying it, so the dialog keeps its
	/// state between them.
	/// </summary>
	public void activate()
	{
		gameObject.SetActive(true);
		if (on_active != null)
			on_active(this);
	}

	public virtual void hide()
	{
		gameObject.SetActive(false);
		if (on_hide != null)
			on_hide(this);
	}

	/// <summary>
	/// close animation.
	/// call close()
	/// </summary>
	public virtual void animate_close()
	{
		close();
	}

	public virtual void close()
	{
		// The close sound plays before the guard, so it plays even on a repeated close.
		SoundManager.Instance.play("gui/dialog_close");
		// http://docs.unity3d.com/Documentation/ScriptReference/Object.Destroy.html
		if (_closed)
			return;
		// Unity defers Destroy until the end of the frame, so on_close handlers still see a live
		// object.
		Destroy(gameObject);
		_closed = true;
		if (on_close != null)
			on_close(this);
	}

	public virtual void on_back()
	{
		close();
	}

	/// <summary>
	/// Same teardown as close but with no sound and no _closed check, and then the gui manager
	/// closes every other dialog too.
	/// </summary>
	public void close_all()
	{
		Destroy(gameObject);
		_closed = true;
		if (on_close != null)
			on_close(this);
		Config.gui_manager.close_all_dialogs();
	}

	public bool is_visible
	{
		get
		{
			return gameObject.activeSelf;
		}
	}

	/// <summary>
	/// determine id dliaog should show overlay
	/// </summary>	
	public virtual bool show_overlay
	{
		get
		{
			return true;
		}
	}

    public virtual void refresh()
    {
    }

	public virtual void init_dialog(Hashtable param)
	{
	}

	public virtual void	on_overlay_click()
	{
	}

	/// <summary>
	/// Setting the flag also tells the gui manager to show or hide its loading state for this
	/// dialog.
	/// </summary>
	public bool is_loading 
	{
		set
		{
			_is_loading = value;
			Config.gui_manager.toggle_loading(value, this);
		}
		get
		{
			return _is_loading;
		}
	}
}
