/*
 * Drives the bottom-right attack HUD buttons for skipping to another opponent and for starting a
 * training attack. Start wires the next-user button and takes the extra training gold cost from
 * the shared reward config. refresh then decides which buttons show. Viewed users take a separate
 * path that offers training only to friends in friend view, or to clanmates whose attack has not
 * ended. on_training checks units, the tutorial flag and gold before asking AttackManager to run
 * the training. The first press shows a tutorial dialog instead, and its close callback sets the
 * flag and starts the training.
 */
using System;
using System.Collections;
using UnityEngine;

public class AttackRightBottomPanel : BaseGuiElement
{
	public UIButtonMessage next_user_btn;
	public UIButtonMessage training_btn;
	public UILabel training_cost_text;
	public Transform training_btn_text;
	public GameObject cost_container;

	private UILabel _attack_cost;
	private int extraTrainCost;

	public override void Start()
	{
		setup_button(next_user_btn, "on_next_user", LanguageManager.get_key("hud_btn_next_user"), "text");

		train_btn_setup();
	}

	public override void update_language()
	{
		update_button_text(next_user_btn, LanguageManager.get_key("hud_btn_next_user"), "text");
		update_button_text(training_btn, LanguageManager.get_key("hud_btn_training"), "text");
	}

	private void train_btn_setup()
	{
		var data = SharedConfig.extra_train_cost["reward"] as RewardData;
		var cost = Config.reward_manager.get_drop("buy_extra_training", data, 1);
		// Math.Abs makes the stored price positive whatever sign the drop uses, so a gold drop of
		// -50 or 50 both give a cost of 50.
		extraTrainCost = Math.Abs(int.Parse(cost["gold"].ToString()));

		setup_button(training_btn, "on_training", LanguageManager.get_key("hud_btn_training"), "text");
		training_cost_text.text = extraTrainCost.ToString();
		refresh_train_button();
	}

	private void refresh_train_button()
	{
		// With no free training left, the button label moves up 20 units to make room for the
		// visible cost container; with a free training it is centred and the cost is hidden.
		if (!Config.app_user.has_free_training)
		{
			training_btn_text.localPosition = Vector3.up * 20;
			cost_container.SetActive(true);
		}
		else
		{
			training_btn_text.localPosition = Vector3.zero;
			cost_container.SetActive(false);
		}
	}

	private void on_next_user()
	{
		// Loads another random opponent and clears any tool selected on the field.
		Config.scene.random_user();
		Config.field.set_tool("none");
	}

	public void refresh()
	{
		if (Config.current_user.is_view_user)
		{
			view_user_case();
			return;
		}
		next_user_btn.gameObject.SetActive(Config.gui_manager.show_next_user_bt);
		// In a normal attack training is never offered; only view_user_case turns this button on.
		training_btn.gameObject.SetActive(false);

		// Looked up once and cached: the cost label is the child named cost under the next-user
		// button.
		if (!_attack_cost) _attack_cost = next_user_btn.transform.Find("cost").GetComponent<UILabel>();
		// search_costs is indexed by headquarters level minus one, so hq_level 1 reads entry 0 and
		// hq_level 3 reads entry 2.
		_attack_cost.text = SharedConfig.search_costs[Config.app_user.hq_level - 1].ToString();

		refresh_train_button();
	}

	private void view_user_case()
	{
		training_btn.gameObject.SetActive(false);
		var isFriend = socialapi.FriendsAppList.issetFriendById(Config.current_user.user_id.ToString());
		next_user_btn.gameObject.SetActive(false);
		// A friend's base opened in friend view always gets the training button, and the panel
		// itself is forced active.
		if (isFriend && Config.mode == StageMode.MODE_FRIEND_VIEW)
		{
			gameObject.SetActive(true);
			training_btn.gameObject.SetActive(true);
		}
		else
		{
			if (!isFriend && Config.app_user.has_clan && !Config.current_user.attack_ended)
			{
				// Training a non-friend is allowed only when both users share the same clan id.
				training_btn.gameObject.SetActive(Config.app_user.has_clan && Config.app_user.clan_id == Config.current_user.clan_id);
			}
		}
	}

	private void on_training()
	{
		// Refuses when no combat units remain after subtracting support units and no hero is
		// ready; for example 5 units of which 5 are support leaves 0.
		if (ItemsManager.units_count() - ItemsManager.support_units_count <= 0 && !HeroesManager.heroes_ready_to_attack())
		{
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_no_units_to_attack"));
			return;
		}
		

		// A set training-tutorial bit means the tutorial was already accepted, so the attack can
		// start directly if training is free or gold covers the cost.
		if ((Config.app_user.tutorial_flag & SharedConfig.training_attack_tutorial_flag) > 0)
		{
			if (Config.app_user.has_free_training || Config.app_user.gold >= extraTrainCost)
			{
				AttackManager.Instance.train_attack(Config.current_user.user_id);
			}
			else
			{
				Config.gui_manager.close_all_dialogs();
				NoGoldDialog.show_dialog();
			}
		}
		else
		{
			// The first training shows a tutorial notice and hides the resources panel and this
			// button until the notice is closed.
			Config.gui_manager.resources_panel.gameObject.SetActive(false);
			TutorialManager.tutorial_active = true;
			var obj = new Hashtable();
			obj.Add("text", LanguageManager.get_key("tutorial_training_attack"));
			obj.Add("side", UIAnchor.Side.Bottom);
			obj.Add("man", true);
			obj.Add("animate", true);
			obj.Add("on_close", new SimpleDelegate(accept_tutorial_training_dialog));
			NotifyDialog.show_dialog(obj);
			training_btn.gameObject.SetActive(false);
		}
	}

	private void accept_tutorial_training_dialog()
	{
		// The bit is set and the server command queued only if the bit is still clear, so closing
		// again does not queue a duplicate.
		if ((Config.app_user.tutorial_flag & SharedConfig.training_attack_tutorial_flag) == 0)
		{
			Config.app_user.tutorial_flag |= SharedConfig.training_attack_tutorial_flag;
			Config.request_queue.add_queued_command("training_attack_tutorial_flag", null, null);
		}
		TutorialManager.tutorial_active = false;
		Config.gui_manager.resources_panel.gameObject.SetActive(true);
		AttackManager.Instance.train_attack(Config.current_user.user_id.ToString());
	}
}
