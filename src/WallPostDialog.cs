/*
 * Previews a wall post and, once the player confirms, sends it through the social API and records
 * a statistics event when the post succeeds. init_dialog picks the post's photo and fills in the
 * texts. Start then loads that photo, and closing the dialog detaches the load listener.
 */
using UnityEngine;
using System.Collections;
using socialapi;

public class WallPostDialog : GenericBaseDialog<WallPostDialog>
{
	public UIButtonMessage ok_btn;
	public UIButtonMessage close_btn;
	public UILabel title;
	public UILabel text;
	public UITexture post_image;
	
	private SimpleDelegate _on_ok;
	private WallPostImageType _wall_post;
	
	private ImageLoader _loader;
	
	public static string get_prefab_path()
	{
		return "Dialogs/WallPostDialog";
	}
	
	public static void init_wall_post(Hashtable param)
	{
		
	}
	
	public override void Start()
	{
		base.Start();
		
		// Reads photoUrl, so init_dialog must already have chosen the photo.
		_loader = new ImageLoader(_wall_post.photoUrl, true);
		_loader.addEventListener("loaded", on_image_loaded);
		_loader.load();
	}
	
	public override void init_dialog(Hashtable param)
	{
		setup_button(ok_btn, "on_ok", (param.ContainsKey("ok_label") ? param["ok_label"].ToString() : LanguageManager.get_key("post_save")), "text");
		_on_ok = param["on_ok"] as SimpleDelegate;
		object[] args = param["params"] as object[];
		
		_wall_post = param["post"] as WallPostImageType;
		// A tag picks a fixed photo; without one a random photo is used.
		if(param.ContainsKey("tag"))
		_wall_post.set_photo_by_tag(param["tag"].ToString());
		else
			_wall_post.set_random_photo();
		
		title.text = LanguageManager.get_key(_wall_post.title);
		text.text = LanguageManager.get_key(_wall_post.text, args);
		
		_wall_post.process_wall_text(args);
		_wall_post.process_wall_title(args);

		setup_button(close_btn, "close");
		
		on_close += dialog_closed;
	}
	
	void on_image_loaded(SimpleEvent e)
	{
		// Skipped when the texture widget no longer exists.
		if (post_image)
		{
			post_image.mainTexture = _loader.image as Texture;
			post_image.mainTexture.filterMode = FilterMode.Point;
			post_image.MakePixelPerfect();
		}
	}
	
	public void dialog_closed(BaseDialog dlg)
	{
		if (_loader != null)
		{
			_loader.removeEventListener("loaded", on_image_loaded);
		}
	}
	
	void on_ok()
	{
		if(_on_ok != null)
		_on_ok();
		
		close();
		// Leaves full-screen mode before the post request is sent.
		if(Screen.fullScreen)
		Screen.fullScreen = false;
		
		DORDAVIOSocApi.api.sendNoticeOnWall(
				DORDAVIOSocApi.network_user_id,
				_wall_post.wall_text, 
				_wall_post, 
				0, 
				on_post_ok);
	}

	void on_post_ok(object data)
	{
		StatisticsManager.post_event(this._wall_post);
	}
	
	public override bool animate { get { return true; } }
}
