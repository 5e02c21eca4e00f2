using System.Collections;
using UnityEngine;

/// <summary>
/// The first tutorial step: the scenario's Gallar base is on the field in PvE preview. The crew
/// wakes up, the cover opens, the player deploys troops and the battle runs; when it ends
/// (Scene sends "war_end" while this step is current) the crew comments and the player is sent
/// home, where Task1 takes over.
/// </summary>
public class WarTask1 : TutorialTask
{
	public WarTask1() : base()
	{
	}

	public override void start()
	{
		var gui = Config.gui_manager;
		gui.player_panel.gameObject.SetActive(false);
		gui.top_panel.gameObject.SetActive(false);
		gui.bottom_right_panel.gameObject.SetActive(false);
		gui.chat_panel.gameObject.SetActive(false);
		gui.quest_panel.gameObject.SetActive(false);
		gui.attack_bottom_panel.gameObject.SetActive(false);
		gui.attack_units_panel.end_battle_btn.gameObject.SetActive(false);
		Config.field.lock_field();
		Config.field.lock_cam();

		TutorialManager.tutorial_event.addEventListener("war_end", on_war_end);

		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_task1_text_fullscreen")},
			{"on_close", (SimpleDelegate)before_open_gates},
			{"side", UIAnchor.Side.Center},
			{"man", true}
		});
		StatisticsManager.track_tutorial_step("Step 4 (first_attack_start)");
	}

	void before_open_gates()
	{
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_tast1_before_open_gates")},
			{"on_close", (SimpleDelegate)open_gates},
			{"side", UIAnchor.Side.Bottom},
			{"man", true}
		});
	}

	void open_gates()
	{
		// The tutorial took the cover over when it loaded the scenario; it opens it now and hands
		// it back to the scene.
		Config.scene.IsManualOpenLoadScreen = false;
		Config.scene.load_screen.open();

		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_task1_text1")},
			{"on_close", (SimpleDelegate)deploy_order},
			{"side", UIAnchor.Side.Bottom},
			{"animate", true}
		});
	}

	void deploy_order()
	{
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_task1_text2")},
			{"on_close", (SimpleDelegate)start_deploy},
			{"side", UIAnchor.Side.Bottom},
			{"man", true}
		});
	}

	void start_deploy()
	{
		current_dialog = null;
		Config.gui_manager.attack_units_panel.gameObject.SetActive(true);
		Config.field.unlock_field();
		Config.field.unlock_cam();
	}

	void on_war_end(SimpleEvent e)
	{
		TutorialManager.tutorial_event.removeEventListener("war_end", on_war_end);
		hide_current_dialog();
		Config.field.lock_field();
		StatisticsManager.track_tutorial_step("Step 5 (first_attack_finish)");

		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_task1_text4")},
			{"on_close", (SimpleDelegate)lost_resources},
			{"side", UIAnchor.Side.Bottom},
			{"man", true}
		});
	}

	void lost_resources()
	{
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
			{"text", LanguageManager.get_key("tutorial_war_task1_text5")},
			{"on_close", (SimpleDelegate)go_home},
			{"side", UIAnchor.Side.Bottom},
			{"animate", true}
		});
	}

	void go_home()
	{
		current_dialog = null;
		Config.gui_manager.attack_units_panel.gameObject.SetActive(false);
		Config.scene.on_response += on_return_home;
		Config.scene.return_home();
		StatisticsManager.track_tutorial_step("Step 6 (base_init_start)");
	}

	void on_return_home()
	{
		if (Config.is_player_user())
		{
			Config.scene.on_response -= on_return_home;
			TutorialManager.task_complete(this);
		}
	}
}
