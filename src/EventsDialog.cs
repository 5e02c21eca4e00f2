/*
 * Lists the currently active, non-hidden actions from SharedConfig.actions as selectable items.
 * Each item is named by its action id, so the grid's numeric sorting orders them by id. Selecting
 * an item destroys the previous detail view and marks the new item as selected. It then creates
 * the detail prefab named by the event's prefab_path and refreshes the scroller shortly
 * afterwards. The first item added is selected automatically.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventsDialog : GenericBaseDialog<EventsDialog>
{
	public UIButtonMessage close_btn;
	public UILabel title;
	
	public UIGrid grid;
	public UIGrid events_grid;	
	
	public ButtonsScroller scroller;
	
	private List<EventDialogItem> items;
	private Hashtable events;
	
	private GameObject current_event;
	
	private string event_dialog_ui_item_path;
	
	private EventDialogItem event_unit_item;
	
	
	
	new public static string get_prefab_path()
	{
		return "Dialogs/EventsDialog";
	}
	
	string event_item_prefab_path
	{
		get { return "UIItems/EventsDialogItem"; }
	}
		
	public override void init_dialog(Hashtable param)
	{
		setup_button(close_btn, "close");
		title.text = LanguageManager.get_key("events_dialog_title");
		
		init_event_item();
	}
	
	void init_event_item()
	{
		items	= new List<EventDialogItem>();
		
		GameObject event_ui_prefab = ResourcesManager.GetPrefab(event_item_prefab_path) as GameObject;
		
		events	= SharedConfig.actions;
		foreach(DictionaryEntry entry in events)
		{
			Hashtable item_data	= entry.Value as Hashtable;
			
			// If present, "hidden" must hold a bool, or the cast throws.
			if (item_data.ContainsKey ("hidden") && (bool) item_data["hidden"]) continue;
			
			var action_id = int.Parse (item_data["id"].ToString());
			
			// Scratch value that the loop overwrites each time and OnEventSelected sets again.
			event_dialog_ui_item_path = item_data["prefab_path"].ToString();
			
			if (Singleton<ActionsManager>.Instance.is_active (action_id))
			{

				GameObject item		= NGUITools.AddChild(grid.gameObject, event_ui_prefab);

				EventDialogItem dialog_item = item.GetComponent<EventDialogItem>();
				string name	= item_data["name"].ToString();
			
				items.Add(dialog_item);
			
				// Numeric grid sorting below relies on this id name.
				item.name	= item_data["id"].ToString();
				dialog_item.Init(item_data);
				dialog_item.on_selected += OnEventSelected;
			}
		}
		
		grid.sorting   = UIGrid.Sorting.Numeric;
		grid.Reposition();	
		
		// items follows Hashtable enumeration order, not the grid's id order, so the auto-selected
		// item need not be the first one shown.
		if (items.Count > 0)
			OnEventSelected(items[0]);
	}
	
	void OnEventSelected(EventDialogItem event_item) 
	{
		// Unity's object test, so a view that was already destroyed counts as absent.
		if(current_event)
		{
			Destroy(current_event);
		}
		
		// Reselecting the same item keeps its selected state and only rebuilds the detail view.
		if(event_unit_item != event_item && event_unit_item != null)
		{
			event_unit_item.is_selected = false;		
		}
		
		event_unit_item = event_item;
		event_unit_item.is_selected = true;
		
		
		event_dialog_ui_item_path = event_item.event_data["prefab_path"].ToString();
		GameObject item_template = ResourcesManager.GetPrefab(event_dialog_ui_item_path) as GameObject;
		
		GameObject item		= NGUITools.AddChild(events_grid.gameObject, item_template);
		EventDialogBaseUI selected_event = item.GetComponent<EventDialogBaseUI>();
		selected_event.Init(event_item.event_data);
		
		current_event = item;
		
		StartCoroutine(refresh_scroller());
	}
	
	IEnumerator refresh_scroller()
	{
		// The scroller refresh runs 0.1 s after the new detail view is added, not in the same
		// frame.
		yield return new WaitForSeconds(0.1f);		scroller.refresh(); 
	}
	
	
	
	public override bool IsFullScreen
	{
		get 
		{
			return true;
		}
	}
}
