/*
 * Guides the player through levelling up one hero. start opens the hero info dialog for that hero,
 * records the tutorial flag, and points an arrow and a highlight at the dialog's buy button beside
 * an explanatory notify dialog. The task ends by whichever comes first: the level-up button is
 * clicked or the info dialog is closed. Both paths run end_task, which closes the notify dialog,
 * removes the arrow and highlight, unsubscribes the handlers and returns control to
 * TutorialManager.
 */
using System.Collections;
using UnityEngine;

public class HeroLvlUpTask : TutorialTask
{
	
	/// <summary>
	/// Kept so end_task can unsubscribe from the same dialog instance it subscribed to.
	/// </summary>
	HeroInfoDialog info_dialog;
	HeroItem hero_to_show;
	
	public HeroLvlUpTask(HeroItem hero) {
		this.hero_to_show = hero;
	}
	
	public override void start () {
		
		info_dialog = GenericBaseDialog<HeroInfoDialog>.show_dialog(new Hashtable {
			{"baseclass" , hero_to_show.BaseClass},
			{"heroitem" , hero_to_show},
			{"available" , true}
		});
		
		Config.request_queue.add_queued_command("update_tutorial_flag", new Hashtable {
			{"tutorial_flag", "tutorial_lvl_up_hero_flag"}
		});
		Config.app_user.tutorial_flag |= SharedConfig.tutorial_lvl_up_hero_flag;
		
		TutorialManager.toggle_home_gui(false);

		// Either event finishes the task; end_task removes both handlers, so the other event
		// cannot end it a second time.
		info_dialog.on_close += on_dialog_closed;
		info_dialog.on_lvl_up_clicked += on_lvl_up_callback;
			
		TutorialManager.show_arrow_for(info_dialog.buy_btn.gameObject, 0f, 30f, -90f);
		// The rectangle is 300 by 250 units around the buy button.
		TutorialManager.highlight_object(info_dialog.buy_btn.gameObject, new Rect(0f, 0f, 300f, 250f));

		current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
			{"text"		, LanguageManager.get_key("tutorial_lvl_up_hero_text") },
			{"animate"  , true },
			{"side"		, UIAnchor.Side.Right },
			{"margin"	, new Vector3(-126f, 0f)},
			{"no_lock"	, true }
		});
	}
	
	/// <summary>
	/// Reports whether the user's money covers the level-up price of the hero shown in the info
	/// dialog, and false when the dialog has no hero. The cost comes from the hero's upgrade class
	/// drop table keyed "create_" plus the level below the current one, so a level 3 hero looks up
	/// "create_2". The drop stores money as a negative amount, so it is negated: a drop of -500
	/// needs at least 500 money.
	/// </summary>
	public bool have_enough_money_to_lvl_up_hero {
		get {
			HeroItem hero = info_dialog.hero;
			
			if (hero == null) {
				return false;
			}
			
			UpgradeBaseclass baseclass = UpgradesList.get_by_id(hero.BaseClass.upgrade_id);
			
			Hashtable chash = Config.reward_manager.get_drop("create_" + (hero.Level - 1), baseclass.costs, 1f);
			
			return Config.app_user.money >= -((int)chash["money"]);
		}
	}
	
	private void on_lvl_up_callback() {
		end_task();
	}
	
	private void on_dialog_closed (BaseDialog dlg) {
		end_task();
	}
	
	/// <summary>
	/// current_dialog may already be null if the notify dialog was never created, hence the check.
	/// </summary>
	private void end_task() {
		if (current_dialog != null) {
			current_dialog.close();
		}
		
		TutorialManager.hide_arrow();
		TutorialManager.hide_hightlight();
		
		info_dialog.on_lvl_up_clicked -= on_lvl_up_callback;
		info_dialog.on_close -= on_dialog_closed;

		TutorialManager.hide_arrow();
		TutorialManager.toggle_home_gui(true);
		TutorialManager.end_single_task(this);
	}
}
