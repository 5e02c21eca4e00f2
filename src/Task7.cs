/*
 * Tutorial step that leads the player to the attack button. It locks the camera and field, hides
 * the log and tournament buttons, points the attack button at a tutorial handler and listens to
 * the GUI manager's dialog-open event. When an AttackDialog opens, the step restores the normal
 * handler and GUI, unsubscribes and reports completion.
 */
using UnityEngine;
using System.Collections;

public class Task7 : TutorialTask
{
    private AttackDialog attack_dialog;

	public Task7 ()
	{
	}
	
	public override void start ()
	{
		TutorialManager.tutorial_active = false;
		Config.field.lock_cam ();
		Config.field.lock_field ();
		Config.gui_manager.close_all_dialogs ();
		TutorialManager.toggle_home_gui (false);
		Config.gui_manager.bottom_right_panel.gameObject.SetActive (true);
		Config.gui_manager.bottom_right_panel.btn_log.gameObject.SetActive (false);
		Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive (false);
		
		current_dialog = NotifyDialog.show_dialog (new System.Collections.Hashtable () {
			{ "text", LanguageManager.get_key ("tutorial_task7_text1")},
			{ "man", true},
			{ "no_lock", true},
			{ "side",UIAnchor.Side.Bottom},
			{ "animate", true}
		});

        // The attack button calls "on_pve3_attack" only while this step runs, and end_task
        // switches it back to "on_attack".
        Config.gui_manager.bottom_right_panel.setup_button(Config.gui_manager.bottom_right_panel.btn_attack, "on_pve3_attack");

		TutorialManager.show_arrow_for (Config.gui_manager.bottom_right_panel.btn_attack.gameObject, 0f, 100f, 270f);
		TutorialManager.highlight_object (Config.gui_manager.bottom_right_panel.btn_attack.gameObject, new Rect(0, 0, 250, 250));

        Config.gui_manager.on_dialog_open += on_open_attack_dialog;
		Config.field.set_tool ("none");
	}

    private void on_open_attack_dialog(BaseDialog dlg)
    {
        // Other dialogs that open are ignored, so the handler stays subscribed until an
        // AttackDialog appears.
        if (dlg is AttackDialog)
        {
            end_task();
            Config.gui_manager.on_dialog_open -= on_open_attack_dialog;
            Config.gui_manager.bottom_right_panel.btn_log.gameObject.SetActive(true);
            Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive(true);
        }
    }

	private void end_task ()
	{
		if(current_dialog != null)
		{
			current_dialog.close ();
		}

        Config.gui_manager.bottom_right_panel.setup_button(Config.gui_manager.bottom_right_panel.btn_attack, "on_attack");

		Config.field.unlock_cam ();
		Config.field.unlock_field ();
		TutorialManager.hide_hightlight ();

		TutorialManager.toggle_home_gui (true);
		TutorialManager.end_single_task (this);
	}
}
