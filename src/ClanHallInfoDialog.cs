/*
 * Shows a full-screen info dialog for the clan hall with a rotating 3D preview and a health bar.
 * On the player's own base it also shows the clan's donated units and a capacity bar. init_dialog
 * reads the baseclass and fills the texts and items; Start then builds the preview, so init_dialog
 * must run first. The close, activate and hide events destroy, show or hide the preview.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanHallInfoDialog : GenericBaseDialog<ClanHallInfoDialog>
{
	public UIButtonMessage close_btn;
	
	public UILabel title;
	
	public UILabel description_title;
	public UILabel description_label;
	
	public UIGrid units_grid;
	
	public InfoProgressItem progress_health;
	public InfoProgressItem progress_capacity;
	
	public UISprite model_panel;
	
	protected Baseclass baseclass;
	
	private Transform _unit_object;
	private Rotator _unit_rotator;
	private List<ClanUnitItem> _items;
	
	public ClanHallInfoDialog()
	{
	}

	public static new string get_prefab_path()
	{
		return "Dialogs/ClanHallInfoDialog";
	}

	public override void Start()
	{
		base.Start();
		setup_button(close_btn, "close_all");
		
		show_model();
	}
	
    public override void init_dialog(Hashtable param)
    {
		_items		= new List<ClanUnitItem>();
    	baseclass	= param["baseclass"] as Baseclass;
		
		title.text	= string.Format("{0} {2} {1}", baseclass.name, baseclass.level, LanguageManager.get_key("level"));
		
		description_title.text	= LanguageManager.get_key("clan_hall_info_dialog_desc_title");
		description_label.text	= LanguageManager.get_key("clan_hall_info_dialog_desc");

		refresh_items();
		
		// hide on enemy base
		if(Config.app_user.user_id != Config.current_user.user_id)
		{
			progress_capacity.gameObject.SetActive(false);
		}
    }
	
	private void show_model()
	{
		float scale		= baseclass.get_param<float>("_preview_scale");
		string prefab_path = baseclass.get_param<string>("_preview_prefab_path");
		
		if(string.IsNullOrEmpty(prefab_path))
			prefab_path	= baseclass.prefab_path;
		
		_unit_object	= ResourcesManager.GetInstatinatedPrefab(prefab_path).transform;
		// The preview is drawn at 0.6 of its param scale, so a scale of 2 gives 1.2 on each axis.
		_unit_object.localScale = new Vector3(scale, scale, scale) * 0.6f;
		
		_unit_object.rotation = Quaternion.Euler(0, 125, 0);
		
		_unit_rotator = _unit_object.gameObject.AddComponent<Rotator>();
		_unit_rotator.angle = new Vector3(0, 10, 0);
	
		Prefab prefab = _unit_object.GetComponent<Prefab>();
		
		if(prefab != null)
		{
			prefab.on_load = () => {
				MaterialsManager.set_materials_for_transform(_unit_object);
			};
		}
		else
		{
			MaterialsManager.set_materials_for_transform(_unit_object);
		}
		
		Config.gui_3d_manager.set_cam_center_at(284, -215);
		Vector2 v = new Vector2(0, -150);
		Config.gui_3d_manager.add_object_at(_unit_object, model_panel.transform, v);
		
		on_close += remove_unit_object;
		on_active += (dlg) => {
			_unit_object.gameObject.SetActive(true);
		};
		
		on_hide += (dlg) => {
			_unit_object.gameObject.SetActive(false);
		};

        // Unlike the camp dialog, the health bar is set here during Start, not in init_dialog.
        progress_health.init(false, LanguageManager.get_key("unit_info_dialog_hitpoints"), baseclass.hitpoints,
			0, 0, baseclass.hitpoints, "icon_hp");
	}

    private void refresh_items()
	{
		// On another user's base no items are added, and the capacity bar stays uninitialised
		// after init_dialog has hidden it.
		if(Config.app_user.user_id != Config.current_user.user_id) return;

		// Capacity is 0 outside a clan, where ClanUser is not read.
		int clan_capacity = (Config.app_user.clan_id != 0) ? Config.app_user.ClanUser.current_capacity : 0;

		GameObject item = ResourcesManager.GetPrefab("UIItems/ClanUnitItem") as GameObject;

		if(Config.app_user.clan_id != 0)
		{
			// Each donate_data entry gets one ClanUnitItem row.
			foreach(DonateData data in Config.app_user.ClanUser.donate_data)
			{
				GameObject obj	= NGUITools.AddChild(units_grid.gameObject, item);
				ClanUnitItem comp		= obj.GetComponent<ClanUnitItem>();
		
				comp.init(data);
			}
		}
		
		units_grid.repositionNow = true;
		
		progress_capacity.init(false, LanguageManager.get_key("building_info_dialog_hall_capcity", clan_capacity), baseclass.capacity,
								0, 0, clan_capacity, baseclass.capacity, "icon_troops_capacity");
	}

    /// <summary>
    /// Returns the hitpoints of the last class in the produce chain that starts at baseclass, or 0
    /// when baseclass is null.
    /// </summary>
    private float max_health
    {
        get
        {
            Baseclass max_class = baseclass;
            float result = 0;

            while (max_class != null)
            {
                result = max_class.hitpoints;

                if (!string.IsNullOrEmpty(max_class.produce))
                {
                    max_class = ObjectBase.class_baseclass_from_name(max_class.produce);
                }
                else
                {
                    max_class = null;
                }
            }

            return result;
        }
    }
	
	private void on_unit_scroll(float delta)
	{
		// A quarter of the scroll delta goes to the rotator, so 8 becomes 2.
		_unit_rotator.add_force(delta/4f);
	}

	private void remove_unit_object(BaseDialog dlg)
	{
		Config.gui_3d_manager.remove_object(_unit_object);
		UnityEngine.Object.Destroy(_unit_object.gameObject);
	}

	public override void OnCompleteAnim()
	{
		// Shows the preview once the open animation completes.
		_unit_object.gameObject.SetActive(true);
	}
	
	void OnDestroy()
	{
		// Cleans up the preview if it still exists when the dialog is destroyed.
		if(_unit_object != null)
			remove_unit_object(this);
	}

	public override bool IsFullScreen { get { return true; } }
}
