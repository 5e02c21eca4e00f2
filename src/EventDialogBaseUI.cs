/*
 * Base for event panels. Init reads "id", "large_icon", "desc" and "name" from the Hashtable,
 * fills the labels and then calls the virtual on_init for subclass setup. Every frame, Update
 * copies the seconds left from ActionsManager into the timer and closes all dialogs once none
 * remain.
 */
using System.Collections;
using UnityEngine;

public class EventDialogBaseUI : BaseGuiElement {
	
	public UILabel description_label;
	public UILabel time_left_label;
	public UILabel event_name;
	protected Hashtable _data;
	
	protected int event_id;
	
	public UIActionTimer timer;
	
	public IconInstaller large_icon;
	
	public EventDialogBaseUI():base(){
	}
	
	public void Init(Hashtable data){
		_data = data;
		event_id = int.Parse(data["id"].ToString());
		large_icon.depth = 10;
		large_icon.SetupIcon(data["large_icon"].ToString(), null);
		description_label.text = LanguageManager.get_key(data["desc"].ToString());
		event_name.text = LanguageManager.get_key(data["name"].ToString());
		time_left_label.text = LanguageManager.get_key("events_dialog_time_left");
		// Panels named "specialoffers" skip the long-event check.
		if(!_data["name"].ToString().Equals("specialoffers")){
			check_days();
		}		
		on_init();
	}

	public virtual void Update(){
		int seconds = Singleton<ActionsManager>.Instance.action_end_time_in_sec(event_id);
		if(seconds > 0){
			timer.seconds = seconds;
		}else{
			Config.gui_manager.close_all_dialogs();
		}
	}
	
	void check_days(){
		// Integer days: 86400 seconds each. 31 days (2678400 s) gives 31 > 30 and hides the
		// countdown, while 30 days and 23 hours still gives 30 and keeps it.
		if(Singleton<ActionsManager>.Instance.action_end_time_in_sec(event_id)/86400 > 30){
			timer.gameObject.SetActive(false);
			time_left_label.gameObject.SetActive(false);
		}		
	}
	
	public virtual void on_init(){}
}
