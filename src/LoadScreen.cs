/*
 * Full-screen loading cover sized to fill any screen. close shows it and plays the close tweens
 * with a spinning circle; open plays the open tweens, fires on_open and hides the object after
 * 0.75 s. _closed makes both calls idempotent, and login_close marks it as shown without tweens or
 * sound.
 */
using UnityEngine;

public class LoadScreen : MonoBehaviour
{
	public Rotator circle;
	public BaseTween[] open_tweens;
	public BaseTween[] close_tweens;
	
	bool _closed;

    /// <summary>
    /// Reference size the cover art is laid out for.
    /// </summary>
    float inv_screen_w = 1000f;
    float inv_screen_h = 600f;

	public SimpleDelegate on_open;

    void Update()
    {
        float inv_scale_w = Config.gui_manager.current_scale * Screen.width / inv_screen_w;
        float inv_scale_h = Config.gui_manager.current_scale * Screen.height / inv_screen_h;
        // Takes the larger ratio so the cover fills the screen and may crop; at GUI scale 1 on
        // 1280×600 the ratios are 1.28 and 1.0, so the scale is 1.28.
        float scale = Mathf.Max(inv_scale_w, inv_scale_h);
        transform.localScale = new Vector3(scale, scale, 1);
    }

	public void open()
	{
		// Ignored unless the cover is currently shown.
		if(!_closed)
		{
			return ;
		}
		circle.enabled = false;
		
		_closed=false;
		MonoSingleton<SoundManager>.Instance.play("load_screen_open");
		foreach(BaseTween bt in open_tweens)
		{
			bt.start_tween();
		}
		// Leaves 0.75 s for the open tweens before the object is switched off; on_open runs right
		// away, not after this delay.
		Invoke("disable",0.75f);
		if(on_open != null)
		{
			on_open();
		}
	}

	void disable()
	{
		gameObject.SetActive(false);
	}

	public void login_close()
	{
		_closed=true;
		// Only marks the cover as shown and activates it, so a later open can play.
		gameObject.SetActive(true);
	}

	public void close()
	{
		if(_closed)
		{
			return ;
		}
		_closed=true;
		MonoSingleton<SoundManager>.Instance.play("load_screen_close");
		gameObject.SetActive(true);
		circle.enabled = true;
		foreach(BaseTween bt in close_tweens)
		{
			bt.start_tween();
		}
	}
}
