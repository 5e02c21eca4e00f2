/*
 * Plays a one-off tutorial step that points the camera at a given building and explains building
 * on the edge. start marks the tutorial flag both in the request queue and on the local user,
 * locks camera and field input, and hides the home GUI and object menu. The step then waits for
 * the notify dialog to close, whose on_close callback end_task restores the GUI and input and
 * tells TutorialManager the task is finished.
 */
using System.Collections;
using UnityEngine;

public class BuildingOnTheEdgeTask : TutorialTask
{
	private ObjectBase obj;

	public BuildingOnTheEdgeTask(ObjectBase obj) : base() {
		this.obj = obj;
	}
	
	public override void start () {
		Config.request_queue.add_queued_command("update_tutorial_flag", new Hashtable {
			{"tutorial_flag", "tutorial_building_on_the_edge_flag"}
		});
		
		// Sets the bit locally right away, so client state matches what the queued request will
		// send.
		Config.app_user.tutorial_flag |= SharedConfig.tutorial_building_on_the_edge_flag;
		
		TutorialManager.toggle_home_gui(false);
		Config.field.lock_cam();
		Config.field.lock_field();
		
		Config.gui_manager.object_menu_container.gameObject.SetActive(false);
		
		// Aims at the building's ground position, replacing its height with a fixed 0.4 before the
		// 2-second camera move.
		Vector3 target = obj.transform.position;
		target.y = 0.4f;
		Config.field_camera.animate_move_as_sequence(target, 2f);
		
		GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
			{"text"		, LanguageManager.get_key("tutorial_building_on_the_edge_text") },
			{"animate"  , true },
			{"on_close" , new SimpleDelegate(end_task)},
			{"side"		, UIAnchor.Side.Bottom }
		});
	}
	
	/// <summary>
	/// Runs only as the dialog's on_close callback; it undoes each lock and hide done in start,
	/// then hands control back to TutorialManager.
	/// </summary>
	private void end_task() {
		Config.field.unlock_cam();
		Config.field.unlock_field();
		
		Config.gui_manager.object_menu_container.gameObject.SetActive(true);
		
		TutorialManager.toggle_home_gui(true);
		TutorialManager.end_single_task(this);
	}
}
