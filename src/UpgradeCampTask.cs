/*
 * A tutorial step that closes open dialogs, hides the home GUI and locks the camera and field. It
 * then pans the camera to the first cached camp and shows a notice. Closing the notice restores
 * the GUI, releases both locks and ends the task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeCampTask : TutorialTask
{
	public UpgradeCampTask() : base() {
		
	}
	
	public override void start () {
		Config.gui_manager.close_all_dialogs();
		
		TutorialManager.toggle_home_gui(false);
		Config.field.lock_cam();
		Config.field.lock_field();
		
		// Shows the player's camp, the building the quest asks to upgrade.
		List<ObjectBase> camps = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "camp");
		// With no camp in the cache, the camera stays where it is and the notice still shows.
		if (camps != null && camps.Count > 0) {
			Vector3 target = camps[0].object_transform.position;
			target.y = 0.4f;
			Config.field_camera.animate_move_as_sequence(target, 2f);
		}
		
		GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
			{"text"		, LanguageManager.get_key("tutorial_upgrade_camp_text") },
			{"animate"  , true },
			{"side"		, UIAnchor.Side.Bottom },
			{"on_close" , new SimpleDelegate(end_task)}
		});
	}
	
	private void end_task() {
		TutorialManager.toggle_home_gui(true);
		Config.field.unlock_cam();
		Config.field.unlock_field();
		
		// Called last, after the GUI and locks are restored, so the next task starts from an
		// unlocked field.
		TutorialManager.end_single_task(this);
	}
}
