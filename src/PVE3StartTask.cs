/*
 * Starts the third PvE tutorial by showing the level-2 human gun turret. When the turret is on the
 * field, the battle GUI is hidden, the camera moves to the turret, and a notify dialog with a
 * character portrait explains it. Closing that dialog runs end_task. Without the turret the task
 * ends at once and logs a warning.
 */
using System.Collections;
using UnityEngine;

public class PVE3StartTask : TutorialTask
{
	
	public PVE3StartTask() : base() {
		
	}
	
	public override void start () {
		Config.request_queue.add_queued_command("update_tutorial_flag", new Hashtable {
			{"tutorial_flag", "tutorial_pve3_flag"}
		});
		
		// The flag is marked even if the turret is missing, so this step is recorded as seen
		// either way.
		Config.app_user.tutorial_flag |= SharedConfig.tutorial_pve3_flag;

		ObjectBase obj = Config.field.get_object_buy_item_name("HumanGunTurretLevel2");
		
		if (obj != null) {
			TutorialManager.toggle_battle_gui(false);
	
			Vector3 target = obj.object_transform.position;
			// Sets a slightly higher camera target height (0.45) than the other tutorial steps
			// use, with a faster 1-second move.
			target.y = 0.45f;
			Config.field_camera.animate_move_as_sequence(target, 1f);


			current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
				{"text"		, LanguageManager.get_key("tutorial_pve3_text1") },
				{"side"		, UIAnchor.Side.Bottom },
				{"man"		, true },
				{"animate" , true },
				{"on_close" , new SimpleDelegate(end_task)}
			});
		} else {
			end_task();
			Debug.LogWarning("Turret not found!!! PVE3StartTask");
		}
	}
	
	/// <summary>
	/// Shared by both branches of start: it restores the battle GUI, keeps the attack top panel
	/// hidden, and ends the task.
	/// </summary>
	private void end_task() {
		TutorialManager.toggle_battle_gui(true);
		Config.gui_manager.attack_top_panel.gameObject.SetActive(false);
		TutorialManager.end_single_task(this);
	}
	
}
