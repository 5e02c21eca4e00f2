/*
 * Tutorial step that hides the player panel, opens the quest panel and points the player at the
 * pvp branch quest with a dialog, an arrow and a highlight, while the camera and field are locked.
 * Clicking that quest ends the step, and end_task undoes the locks and GUI changes and reports
 * completion to TutorialManager.
 */
using UnityEngine;
using System.Collections;

public class Task6 : TutorialTask
{
   

	public Task6 ()
	{
	}

	public override void start ()
	{
		Config.field.set_tool ("none");
		TutorialManager.toggle_home_gui (false);
		Config.gui_manager.close_all_dialogs ();
		Config.gui_manager.player_panel.gameObject.SetActive (false);
		Config.gui_manager.quest_panel.gameObject.SetActive (true);

		BranchQuestItem branch = Config.gui_manager.quest_panel.GetItemByBranchName ("pvp");

		// Without the pvp branch, the step logs an error and finishes at once without showing the
		// dialog.
		if (branch != null) {
			branch.on_click += on_build_shokers_quest_clicked;
			Config.field.lock_cam ();
			Config.field.lock_field ();
			
			current_dialog = NotifyDialog.show_dialog (new System.Collections.Hashtable () {
				{ "man", true},
				{ "text", LanguageManager.get_key ("tutorial_task6_text1")},
				{ "no_lock", true},
				{ "animate", true},
				{ "side", UIAnchor.Side.Bottom},
				{ "mirror", true}
			});
			
			TutorialManager.show_arrow_for (branch.gameObject, 40f, 0f, 180f);
			TutorialManager.highlight_object (branch.gameObject, new Rect (0, 0, 120, 120));
		} else {
			Debug.LogError ("Branch quest not found PVP Branch");
			this.end_task ();
		}
	}

	private void on_build_shokers_quest_clicked (GameObject sender)
	{
		BranchQuestItem b = sender.GetComponent<BranchQuestItem> ();
		// Unsubscribing stops a later click from ending the task again, and clearing
		// current_dialog after closing it keeps end_task from closing it a second time.
		b.on_click -= on_build_shokers_quest_clicked;
		current_dialog.close ();
		current_dialog = null;
		this.end_task ();
	}

	private void end_task ()
	{
		Config.gui_manager.player_panel.gameObject.SetActive (true);
		TutorialManager.toggle_home_gui (true);
		
		if (current_dialog != null) {
			current_dialog.close();
		}
		Config.field.unlock_cam ();
		Config.field.unlock_field ();
		TutorialManager.hide_arrow ();
		TutorialManager.hide_hightlight ();
		TutorialManager.end_single_task (this);
	}
}
