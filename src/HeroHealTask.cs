/*
 * Shows the hero-heal tutorial message centred on the HumanAltar building. start records the
 * tutorial flag on the server queue and locally, closes any open dialogs, hides the home GUI and
 * locks camera and field. end_task, called when the notify dialog closes, reverses those locks and
 * ends the task.
 */
using System.Collections;
using UnityEngine;

public class HeroHealTask : TutorialTask
{
	public HeroHealTask() : base() {
		
	}
	
	public override void start () {
		Config.request_queue.add_queued_command("update_tutorial_flag", new Hashtable {
			{"tutorial_flag", "tutorial_heal_hero_flag"}
		});
		
		Config.app_user.tutorial_flag |= SharedConfig.tutorial_heal_hero_flag;
		// Clears every other dialog first, so the tutorial message is the only one on screen while
		// input is locked.
		Config.gui_manager.close_all_dialogs();
		
		TutorialManager.toggle_home_gui(false);
		Config.field.lock_cam();
		Config.field.lock_field();
		
		ObjectBase altar = Config.field.get_object_buy_item_name("HumanAltar");
		
		// With no altar on the field the camera stays where it is, but the message and the locks
		// still apply.
		if (altar != null) {
			Vector3 target = altar.object_transform.position;
			target.y = 0.4f;
			Config.field_camera.animate_move_as_sequence(target, 2f);
		}
		
		GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
			{"text"		, LanguageManager.get_key("tutorial_heal_hero_text") },
			{"animate"  , true },
			{"side"		, UIAnchor.Side.Bottom },
			{"on_close" , new SimpleDelegate(end_task)}
		});
	}
	
	/// <summary>
	/// Unlocks in the opposite order of start; end_single_task comes last so the next task begins
	/// with input restored.
	/// </summary>
	private void end_task() {
		TutorialManager.toggle_home_gui(true);
		Config.field.unlock_cam();
		Config.field.unlock_field();
		
		TutorialManager.end_single_task(this);
	}
}
