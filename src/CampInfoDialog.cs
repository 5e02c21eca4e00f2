/*
 * Shows a full-screen info dialog for a camp building. init_dialog takes the baseclass from the
 * parameters and fills the title, description and bars, and for the player's own view it lists
 * army and defence units in two grids. Start then builds a rotating 3D preview of the building, so
 * init_dialog has to run first, because show_model reads baseclass. The preview object is shared
 * by the dialog's close, activate and hide events, which destroy, show or hide it. OnDestroy
 * removes the preview if it is still there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampInfoDialog : GenericBaseDialog<CampInfoDialog>
{
	public UIButtonMessage close_btn;
	
	public UILabel title;
	
	public UILabel description_title;
	public UILabel description_label;
	
	public InfoProgressItem progress_health;
	public InfoProgressItem progress_capacity;
	public InfoProgressItem progress_def_capacity;
	
	public UIGrid items_container;
	public UIGrid items_container2;
	public UISprite model_panel;
	
	protected Baseclass baseclass;
	
	private Transform _unit_object;
	private Rotator _unit_rotator;
	
	public CampInfoDialog()
	{
	}

	public static new string get_prefab_path()
	{
		return "Dialogs/CampInfoDialog";
	}

	public override void Start()
	{
		base.Start();
		setup_button(close_btn, "close_all");
	
		show_model();
	}
	
    public override void init_dialog(Hashtable param)
    {
    	// param must hold a "baseclass" entry; if it is missing or of another type, baseclass is
    	// null and the next line throws.
    	baseclass	= param["baseclass"] as Baseclass;
		
		// The placeholders are reordered so the text reads name, then the localized "level" word,
		// then the level number.
		title.text	= string.Format("{0} {2} {1}", baseclass.name, baseclass.level, LanguageManager.get_key("level"));
		
		description_title.text	= LanguageManager.get_key("building_info_dialog_camp");
		description_label.text	= baseclass.description;

		refresh_items();
		
		// The army capacity bar is hidden when this is not the player's own view, where
		// refresh_items also leaves it unset.
		if(!Config.is_player_user())
			progress_capacity.gameObject.SetActive(false);
    }
	
	private void show_model()
	{
		// Preview scale and prefab come from baseclass params; an empty preview path falls back to
		// the building's normal prefab.
		float scale		= baseclass.get_param<float>("_preview_scale");
		string prefab_path = baseclass.get_param<string>("_preview_prefab_path");
		
		if(string.IsNullOrEmpty(prefab_path))
			prefab_path	= baseclass.prefab_path;

		_unit_object	= ResourcesManager.GetInstatinatedPrefab(prefab_path).transform;
		_unit_object.localScale = new Vector3(scale, scale, scale);
		
		_unit_object.rotation = Quaternion.Euler(0, 125, 0);
		
		_unit_rotator = _unit_object.gameObject.AddComponent<Rotator>();
		_unit_rotator.angle = new Vector3(0, 10, 0);
	
		Prefab prefab = _unit_object.GetComponent<Prefab>();
		
		// A Prefab component may load its content later, so materials are applied in its on_load
		// callback; without one they are applied at once.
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

		Config.gui_3d_manager.set_cam_center_at(224, -300);
		Config.gui_3d_manager.add_object_at(_unit_object, model_panel.transform, new Vector2(0, -140));

		// These hooks tie the preview's life to the dialog: closing destroys it, and activating
		// and hiding toggle it.
		on_close += remove_unit_object;
		on_active += (dlg) => {
			_unit_object.gameObject.SetActive(true);
		};
		
		on_hide += (dlg) => {
			_unit_object.gameObject.SetActive(false);
		};
	}

    private void refresh_items()
	{
        progress_health.init(false, LanguageManager.get_key("unit_info_dialog_hitpoints"), baseclass.hitpoints,
			0, 0, baseclass.hitpoints, "icon_hp");

		// Other users' camps stop here and show only the health bar.
		if(!Config.is_player_user())
			return;

		GameObject item = ResourcesManager.GetPrefab("UIItems/CampUnits") as GameObject;

		foreach (UserItem unit in ItemsManager.all_units())
		{
			// Unit types with a zero count get no row.
			if (unit.count == 0)
				continue;

			GameObject container	= NGUITools.AddChild(items_container.gameObject, item);
			CampUnits units			= container.GetComponent<CampUnits>();

			units.init(unit.baseclass, unit.count);
			units.icon_shield.gameObject.SetActive(false);
		}

		foreach (KeyValuePair<Baseclass, int> pair in DefenceUnitsManager.defence_units())
		{
		    GameObject container	= NGUITools.AddChild(items_container2.gameObject, item);
			CampUnits units			= container.GetComponent<CampUnits>();

			units.init(pair.Key, pair.Value);
			units.icon_shield.gameObject.SetActive(true);
		}

		setup_grid(items_container);
		setup_grid(items_container2);

		int size	= UnitsCapacityManager.get_total_alive_units_size();
		progress_capacity.init(false, LanguageManager.get_key("building_info_dialog_army", UnitsCapacityManager.get_total_alive_units_size()), UnitsCapacityManager.get_total_units_capacity(),
								0, 0, size, UnitsCapacityManager.get_total_units_capacity(), "icon_troops_capacity");

		progress_def_capacity.init(false, LanguageManager.get_key("building_info_dialog_army_defence", DefenceUnitsManager.total_size), UnitsCapacityManager.get_total_units_protectors_capacity(),
								0, 0, DefenceUnitsManager.total_size, UnitsCapacityManager.get_total_units_protectors_capacity(), "icon_defender");
	}

	private void setup_grid(UIGrid grid)
	{
		grid.cellWidth = 97f;
		grid.cellHeight = 50f;
		grid.repositionNow = true;
	}

    /// <summary>
    /// Follows the produce chain from baseclass to its last class and returns that class's
    /// hitpoints. For example, if A produces B and B produces nothing, the result is B's hitpoints,
    /// and a null baseclass gives 0.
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
		// The rotation force is a quarter of the scroll delta, so a delta of 8 adds 2.
		_unit_rotator.add_force(delta/4f);
	}

	private void remove_unit_object(BaseDialog dlg)
	{
		Config.gui_3d_manager.remove_object(_unit_object);
		UnityEngine.Object.Destroy(_unit_object.gameObject);
	}

	public override void OnCompleteAnim()
	{
		// Shows the preview once the dialog's animation finishes.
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
