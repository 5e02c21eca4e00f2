/*
 * Base for a GUI manager singleton. On Awake it picks a virtual UI height from the screen height
 * and DPI and tunes touch thresholds to the DPI. Each frame it records the root-to-screen scale in
 * current_scale and calls on_resolution_changed when the screen size changes. The DPI scaling runs
 * only in Awake. A subclass that needs rescaling after a resize must do it in its override.
 */
using UnityEngine;

public class BaseGuiManager<T> : MonoSingleton<T> where T : MonoBehaviour {
	public UICamera ui_camera;
	public UIRoot ui_root;
	public float current_scale;
	
	private int _old_screen_width;
	private int _old_screen_height;
	
	public virtual void Awake() {
		_old_screen_width = Screen.width;
		_old_screen_height = Screen.height;
		scale_on_dpi();
	}
	
	void scale_on_dpi() {
		var currHeight = Screen.height;
		var dpi = Screen.dpi;
		// The DPI falls back from Unity to the Android display metrics, then to a guess based on
		// width. For example, a 1440-wide screen reporting 0 twice gets 300.
		if (dpi == 0f) {
			dpi = DisplayMetricsAndroid.DensityDPI;
			if (dpi == 0f) {
				dpi = Screen.width > 1280 ? 300 : 250;
			}
		}
		// Worked example: height 1080 at dpi 320 gives ceil(1080/1.7) = 636, which is even, so it
		// stays 636. Height 900 at dpi 300 gives 530, which is then raised to the 600 floor.
		if (dpi > 250) {
			currHeight = Mathf.CeilToInt(Screen.height / 1.7f);
		}
		if (currHeight % 2 == 1) {
			currHeight += 1;
		}
		if (currHeight < 600) {
			currHeight = 600;
		}
		if (ui_camera != null) {
			if (dpi == 0) {
				dpi = 300;
			}
			// The thresholds scale with physical density. At dpi 320 a click tolerates 102.4
			// pixels of movement and a drag starts at 256.
			var scrollThreshold = dpi * 0.8f;
			var clickThreshold = dpi * 0.32f;
			ui_camera.touchClickThreshold = clickThreshold;
			ui_camera.touchDragThreshold = scrollThreshold;
		}
		ui_root.scalingStyle = UIRoot.Scaling.FixedSizeOnMobiles;
		ui_root.manualHeight = currHeight;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		current_scale = ((float)ui_root.activeHeight) / ((float)Screen.height);
		check_resulution_change();
	}
	
	void check_resulution_change() {
		if (_old_screen_width != Screen.width || _old_screen_height != Screen.height) {
			_old_screen_width = Screen.width;
			_old_screen_height = Screen.height;
			on_resolution_changed();
		}
	}
	
	protected virtual void on_resolution_changed() {
	}
}
