/*
 * Puts one icon widget under a target GameObject: an NGUI sprite from an atlas, or a UITexture
 * downloaded by ImageLoader when the name holds an http(s) URL. Pivot, scale mode, depth, alpha,
 * colour and position live in fields. ApplySettings copies them onto each new widget, and most
 * setters also update an existing widget, so settings can come before or after SetupIcon. While a
 * download runs, an optional rotating hourglass sprite acts as the widget and is destroyed when
 * the texture arrives. Loader listeners are removed before a reload and in OnDestroy.
 */
using UnityEngine;

public class IconInstaller : MonoBehaviour {
	
	private UIWidget widget;
	/// <summary>
	/// Set by IconScale, reliativeWidth, reliativeHeight and PixelPrefect; the last one called
	/// wins.
	/// </summary>
	private ScaleMode scaleMode = ScaleMode.PIXEL_PERFECT;
	private Vector3 position = Vector3.zero;
	private Vector2 scale = Vector2.one;
	/// <summary>
	/// Shared by both relative modes; only scaleMode tells which axis it applies to.
	/// </summary>
	private float relative_scale;
	private UIWidget.Pivot pivot = UIWidget.Pivot.Center;
	private ImageLoader loader;
	private GameObject container;
	private static Shader textureShader;
	private int _depth;
	private float _alpha = 1;
	private Color color = Color.white;
	private bool show_preaload_icon = true;
	
	public void SetupIcon(Texture2D texture){
		container = gameObject;
		setup_texture2d(texture);
	}
	
	public void SetupIcon(string icon , UIAtlas atlas = null){
		// The icon string is a format template with the static server URL as {0}; for example
		// "{0}/a.png" becomes the server URL plus "/a.png".
		SetupIcon(gameObject, string.Format(icon,BundlesManager.Instance.static_server_url), atlas);
	}
	
	public void SetupIcon(GameObject target, string icon , UIAtlas atlas = null){
		container = target;
		// Destroys whatever widget exists, hourglass or earlier icon, so a second SetupIcon
		// replaces the first.
		DestroyPreloadIcon();
		if(icon.Contains("http://") || icon.Contains("https://"))
			setup_uitexture(icon);
		else
			setup_uisprite(icon, atlas);
	}
	
	private void setup_uitexture(string icon_url){
		// Detaches the previous loader so its late callback cannot add a second texture.
		if(loader != null){
			loader.removeEventListener("loaded",on_icon_loaded);
			loader.removeEventListener("start_load",on_icon_start_load);
		} 
		loader = new ImageLoader(icon_url, true);
		loader.addEventListener("loaded",on_icon_loaded);
		loader.addEventListener("start_load",on_icon_start_load);
		loader.load();
	}
	
	void on_icon_start_load(SimpleEvent e){
		if(ShowPreloadIcon) SetupPreloadIcon();
	}
	
	void setup_texture2d(Texture2D texture){
		widget = NGUITools.AddWidget<UITexture>(container);
		widget.mainTexture = texture;
		ApplySettings();
	}
	
	
	void on_icon_loaded(SimpleEvent e){
		// On the error texture, or if the container has been destroyed, the hourglass (if any)
		// stays and nothing is added.
		if(FailedToLoadTexture || !container) return;
		DestroyPreloadIcon();
		Texture2D texture = loader.image;
		setup_texture2d(texture);
	}
	
	public void OnDestroy(){
		if(loader != null){
			loader.removeEventListener("loaded",on_icon_loaded);
			loader.removeEventListener("start_load",on_icon_start_load);
		}
	}
	
	void setup_uisprite(string icon_name, UIAtlas atlas){
		widget = NGUITools.AddSprite(container, atlas,icon_name);
		ApplySettings();
	}
	
	public UIWidget Widget{get{return widget;}}
	
	public Vector2 IconScale{
		get{return scale;}
		set{
			scale = value;
			scaleMode = ScaleMode.SCALE;
			if(widget!= null){
				widget.dimension = scale;
			}
		}
	}
	
	public int depth{
		get{return _depth;}
		set{
			_depth = value;
			if(widget!=null){
				widget.depth = _depth;
			}
		}
	}
	
	public UIWidget.Pivot IconPivot{
		get{return pivot;}
		set{
			pivot = value;
			if(widget!=null){
				widget.pivot = pivot;
			}
		}
	}
	
	public Vector3 IconPosition{
		get{return position;}
		set{
			position = value;
			if(widget!=null){
				widget.transform.localPosition = value;
			}
		}
	}
	
	public void PixelPrefect(){
		scaleMode = ScaleMode.PIXEL_PERFECT;
		if(widget != null) widget.MakePixelPerfect();
	}
	
	private void ApplySettings(){
		widget.pivot = pivot;
		widget.autoResizeBoxCollider = true;
		switch(scaleMode){
		case ScaleMode.PIXEL_PERFECT:
			widget.MakePixelPerfect();
			break;
		case ScaleMode.SCALE:
			widget.dimension = scale;
			break;
		case ScaleMode.RELATIVE_WIDTH:
			widget.scale_reliative_width(relative_scale);
			break;
		case ScaleMode.RELATIVE_HEIGHT:
			widget.scale_reliative_height(relative_scale);
			break;
		}
		widget.color = color;
		widget.alpha = _alpha;
		// Uses the property, so the depth set before creation reaches the widget.
		widget.depth = depth;
		widget.transform.localPosition = position;
	}
	
	private static Shader TextureShader {get{return textureShader = (textureShader == null) ? Shader.Find("Unlit/Transparent Colored") : textureShader;}}

	public float alpha{
		get{
			return _alpha;
		}set{
			_alpha = value;
			if(widget) widget.alpha = _alpha;
		}
	}
	
	public bool IsIconInstalled {get {return widget != null;}}
	
	private void SetupPreloadIcon(){
		UISprite sprite = NGUITools.AddSprite(container, Config.gui_manager.icons_atlas,"icon_hourglass");
		UISpriteData sprite_data = sprite.GetAtlasSprite();
		sprite.depth = _depth;
		// The hourglass is rotated by a Rotator with a -90 degree z angle, and it takes the icon's
		// depth.
		Rotator rot = sprite.cachedGameObject.AddComponent<Rotator>();
		rot.angle = new Vector3(0,0,-90);
		if(sprite_data == null) return;
		switch(scaleMode){
		case ScaleMode.PIXEL_PERFECT:
			sprite.MakePixelPerfect();
			break;
		case ScaleMode.SCALE:
			// A sprite smaller than the target in both dimensions stays native size; otherwise its
			// longer side is fitted. For example, 64×64 in 100×100 stays 64×64, while 128×64 is
			// scaled to width 100.
			if(sprite_data.width < scale.x && sprite_data.height < scale.y){
				sprite.MakePixelPerfect();
			}else if(sprite_data.width > sprite_data.height){
				sprite.scale_reliative_width(scale.x);
			}else{
				sprite.scale_reliative_height(scale.y);
			}
			break;
		case ScaleMode.RELATIVE_WIDTH:
			// Relative modes size the hourglass at half the final icon's relative scale.
			sprite.scale_reliative_width(relative_scale*0.5f);
			break;
		case ScaleMode.RELATIVE_HEIGHT:
			sprite.scale_reliative_height(relative_scale*0.5f);
			break;
		}
		// Shifts the centred hourglass by half its native size toward the pivot side. TopLeft with
		// 40×40 data moves it by (-20, -20); with integer sizes, 41 halves to 20.
		if(IconPivot != UIWidget.Pivot.Center){
			float x = 0; float y = 0;
			if(IconPivot == UIWidget.Pivot.BottomLeft || IconPivot == UIWidget.Pivot.Left || IconPivot == UIWidget.Pivot.TopLeft){
				x = -sprite_data.width/2;
			}else if(IconPivot == UIWidget.Pivot.BottomRight || IconPivot == UIWidget.Pivot.Right || IconPivot == UIWidget.Pivot.TopRight){
				x = sprite_data.width/2;
			}
			if(IconPivot == UIWidget.Pivot.TopLeft || IconPivot == UIWidget.Pivot.Top || IconPivot == UIWidget.Pivot.TopRight){
				y = -sprite_data.height/2;
			}else if(IconPivot == UIWidget.Pivot.BottomLeft || IconPivot == UIWidget.Pivot.Bottom || IconPivot == UIWidget.Pivot.BottomRight){
				y = sprite_data.height/2;
			}
			sprite.cachedTransform.localPosition += new Vector3(x,y,0);
		}
		// Making the hourglass the widget lets setters affect it and lets DestroyPreloadIcon
		// remove it.
		widget = sprite;
	}
	
	private void DestroyPreloadIcon(){
		if(widget == null) return;
		GameObject.Destroy(widget.cachedGameObject);		
	}
	
	private bool FailedToLoadTexture {
		get {
			// awkward way to know if error texture load
			return loader.image == Config.image_load_manager.error_texture;
		}
	}
	
	/// <summary>
	/// Unlike the other setters, the relative setters do not touch an existing widget; they take
	/// effect at the next ApplySettings.
	/// </summary>
	public float reliativeWidth{
		get{return relative_scale;}
		set{
			relative_scale = value;
			scaleMode = ScaleMode.RELATIVE_WIDTH;
		}
	}
	
	public float reliativeHeight{
		get{return relative_scale;}
		set{
			relative_scale = value;
			scaleMode = ScaleMode.RELATIVE_HEIGHT;
		}
	}
	
	public Color IconColor{
		get{return color;}
		set{
			color = value;
			if(widget != null) widget.color = value;
		}
	}
	
	public bool ShowPreloadIcon{
		get {return show_preaload_icon;}
		set {show_preaload_icon = value;}
	}
}
