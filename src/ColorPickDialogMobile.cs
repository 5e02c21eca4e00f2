/*
 * Runs a full-screen color dialog. It spawns a unit model as a preview, places it in the 3D GUI
 * camera and lays out color items in a grid. It assigns the static ColorItem.OnColorChange so a
 * chosen color is written to the preview material's _Color. The model is destroyed when the dialog
 * closes, and all building happens in Start.
 */
using UnityEngine;

public class ColorPickDialogMobile : GenericBaseDialog<ColorPickDialogMobile> {
    public UIButtonMessage m_close;
    public UILabel m_title;
    public UIButtonMessage m_ok;
	
	public UILabel m_colorsLabel;
	public UILabel m_premiumColorsLabel;
	
    public static string get_prefab_path() {
        return "Dialogs/ColorPicker";
    }

    public override bool IsFullScreen {
        get {
            return true;
        }
    }

    public override void Start() {
        base.Start();
        setup_button(m_ok, "close", LanguageManager.get_key("settings_menu_color_choose"), "text");
		
		m_colorsLabel.text = LanguageManager.get_key("color_pick_colors");
		m_premiumColorsLabel.text = LanguageManager.get_key("color_pick_prem_colors");
		
        Baseclass sample_unit_prefab = ObjectBase.class_baseclass_from_name("HumanHg");
        string unit_prefab_path = sample_unit_prefab.get_param<string>("_prefab_path");
        Transform _unit_object = ResourcesManager.GetInstatinatedPrefab(unit_prefab_path).transform;
        // The preview takes its prefab path and scale from HumanHg's parameters, gets a Rotator
        // with angle (0, 10, 0) and starts turned 125 degrees on y.
        _unit_object.gameObject.AddComponent<Rotator>().angle = new Vector3(0.0f, 10.0f, 0.0f);
        float _unit_preview_scale = sample_unit_prefab.get_param<float>("_preview_scale");
        _unit_object.gameObject.SetActive(true);
        _unit_object.localScale = new Vector3(_unit_preview_scale, _unit_preview_scale, _unit_preview_scale);
        _unit_object.rotation = Quaternion.Euler(0, 125.0f, 0.0f);
        
        // Assigning rather than adding replaces any earlier handler, so the last dialog opened
        // owns the callback; the lambda captures _unit_object, which on_close destroys.
        ColorItem.OnColorChange = (Color c) => {
            Material m = _unit_object.renderer.material;
            Debug.Log(c + "|" + c + "|" + m.name);
            m.SetColor("_Color", c);
            Debug.Log(m.color, m);
        };
        
        Config.gui_3d_manager.set_cam_center_at(284, -75);
        Config.gui_3d_manager.add_object_at(_unit_object, transform, new Vector2(-284, 75), UIAnchor.Side.Center);
        on_close += (u) => {
            Destroy(_unit_object.gameObject);
        };

        m_title.text = LanguageManager.get_key("settings_menu_color_pick");
        GameObject colorItemPref = (GameObject)ResourcesManager.GetPrefab("UIItems/ColorItem");
        GameObject greedyColorItemPref = (GameObject)ResourcesManager.GetPrefab("UIItems/GreedyColorItem");
        Vector3 row = Vector3.zero;
        setup_button(m_close, "close");
        
        // Items go three per row: row.x counts 0, 1, 2, then wraps to 0 as row.y grows, so the
        // fourth color sits at (0, 1). Each step moves by 0.25, and subtracting (-5, -2, 0) * 0.1
        // shifts the grid by 0.5 on x and 0.2 on y.
        foreach (int color in SharedConfig.colors) {
            GameObject go = NGUITools.AddChild(gameObject, colorItemPref);
            ColorItem item = go.GetComponent<ColorItem>();
            item.init(color);
            go.transform.position += row * 0.25f - new Vector3(0.5f - 5.5f, 0.5f - 2.5f, 0) * 0.1f;
            go.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            row.x++;
            if (row.x > 2) {
                row.y++;
                row.x = 0;
            }
        }
        row = Vector3.zero;
        
        // This list uses the first three colors and wraps after every item, so they stack in one
        // column; its offset of (-5, 7, 0) * 0.1 shifts them by 0.5 on x and -0.7 on y.
        foreach (int color in new int[] { SharedConfig.colors[0], SharedConfig.colors[1], SharedConfig.colors[2] }) {
            GameObject go = NGUITools.AddChild(gameObject, greedyColorItemPref);
            GreedyColorItem item = go.GetComponent<GreedyColorItem>();
            item.init(color);
            item.price_label.text = ((int)(Random.value * 100)).ToString();
            go.transform.position += row * 0.25f - new Vector3(0.5f - 5.5f, 0.5f + 6.5f, 0) * 0.1f;
            go.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            row.x++;
            if (row.x > 0) {
                row.y++;
                row.x = 0;
            }
        }
    }
}
