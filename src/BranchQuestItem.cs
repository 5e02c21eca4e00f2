/*
 * One slot of the quest panel. It shows the quest's downloaded icon, a branch-coloured highlight
 * and tooltip, and opens QuestDialog when clicked. init or init_new_quest binds a quest, and a
 * null quest hides the slot. When refresh finds the reward claimable, the slot switches to its
 * completed look. One second later, through Invoke, it claims the reward and reports itself to the
 * quest panel. The "new" and "done" arrows run on an Invoke chain: show, hide after five seconds,
 * then deactivate once the scale tween has played back. free unbinds the quest, and IsFree becomes
 * true once the fade tween has stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BranchQuestItem : BaseGuiElement {
	
	private const float hide_arrow_delay = 5f;
	/// <summary>
	/// Shared across instances: the first slot to request an icon captures its inspector texture.
	/// Every slot resets to it before a new download.
	/// </summary>
	private static Texture default_icon;
	
	public UIButtonMessage button;
	
	public GameObject arrow;
	public UILabel arrow_name;
	public UISprite arrow_icon;
	public UITexture icon;
	public UISprite highlight;
	public UISprite branch_icon;
	public TweenAlpha alpha_tween;
	
	public TweenAlpha fade_effect;
	public TweenScale arrow_scale_effect;
	
	private QuestBase quest;
	private ImageLoader _loader;
	
	
	public SimpleCallback on_click;

	private static Dictionary<string,int> md;	
	
	public void init(QuestBase quest) {
		init_new_quest(quest);
		// Only init hides the arrow; init_new_quest leaves any arrow in progress alone.
		arrow.SetActive(false);
	}
	
	public void init_new_quest(QuestBase quest) {
		if(quest == null) {
			gameObject.SetActive(false);
			return;
		}
		this.quest = quest;
		setup_button(button, "on_open_quest_dialog");
		request_icon();
		setup_highlight_and_branch_icon();
		update_language();
	}
	
	public override void update_language() {
		if(quest == null) {
			return;
		}
		base.update_language();

		setup_tooltip(button.gameObject, LanguageManager.get_key(quest.base_class.description), TooltipType.String);
	}
	
	private void request_icon() {
		if(default_icon == null) {
			default_icon = icon.mainTexture;
		}
		icon.mainTexture = default_icon;
		// The "_icon" parameter is a format template filled with the user's race as {0} and
		// prefixed with the static server URL. Without the parameter the default texture stays.
		string icon_url = quest.base_class.get_param<string>("_icon");
		if(icon_url != null) {
			icon_url = BundlesManager.Instance.static_server_url + string.Format(icon_url, Config.app_user.race);
			_loader = new ImageLoader(icon_url, true);
			_loader.addEventListener("loaded",on_icon_loaded);
			_loader.load();
		}
	}
	
	private void setup_highlight_and_branch_icon() {
		string branch_name = quest.base_class.get_param<string>("_group");
		string highlight_sprite = string.Empty;
		string branch_icon_name = string.Empty;
		// An unknown group leaves both names empty, so the highlight sprite is blank and the icon
		// name ends in "_", for example "quest_pvp_".
		switch (branch_name) {
		case "build_branch":
			highlight_sprite = "quest_type_blue";
			branch_icon_name = "blue";
			break;
		case "upgrade_branch":
			highlight_sprite = "quest_type_green";
			branch_icon_name = "green";
			break;
		case "pvp_branch":
			highlight_sprite = "quest_type_red";
			branch_icon_name = "red";
			break;
		default:
			break;
		}
		highlight.spriteName = highlight_sprite;
		// Uses only the first goal, so the quest needs at least one. For example, build_branch
		// with an upgrade goal at level 1 gives "quest_build_blue".
		branch_icon.spriteName = "quest" + get_branch_icon_name(quest.goals[0]) + "_" + branch_icon_name;
	}

	/// <summary>
	/// An upgrade goal at level 1 gives "_build"; win, pve and produce goals give "_pvp";
	/// everything else gives "_upgrade".
	/// </summary>
	private string get_branch_icon_name(QuestGoal goal) {
		if (goal.type == "upgrade" && goal.level == 1) {
			return "_build";
		}
		if (goal.type == "win" || goal.type == "pve" || goal.type == "produce") {
			return "_pvp";
		}
		return "_upgrade";
	}

	private void on_open_quest_dialog()	{
		// The callback fires even for a completed or unbound slot; only a bound, uncompleted quest
		// opens the dialog.
		if(on_click != null) {
			on_click(this.gameObject);
		}
		if(quest == null || quest.complited) {
			return;
		}
		Hashtable data = new Hashtable();
		data.Add("quest", quest);
		GenericBaseDialog<QuestDialog>.show_dialog(data);
	}
	
	public void refresh() {
		if(quest == null) {
			return;
		}
		if (quest.can_get_reward) {
			// The completed visuals appear now; the reward is claimed one second later by
			// quest_completed.
			Invoke("quest_completed", 1);
			show_can_get_reward();
		}
	}

	private bool ShouldShowCanGetReward {
		get { return quest.can_get_reward && !alpha_tween.enabled; }		
	}
	
	private void show_can_get_reward() {
		branch_icon.spriteName = "quest_rect_checker";
		branch_icon.MakePixelPerfect();
		highlight.spriteName = "quest_type_green";
		alpha_tween.enabled = true;
		arrow_icon.spriteName = "quest_accepted";
		arrow_name.text = LanguageManager.get_key("quest_branch_done");
		arrow.SetActive(true);
		arrow_scale_effect.PlayForward();
		// Cancelling first restarts the five-second hide rather than stacking several hides.
		CancelInvoke("hide_arrow");
		Invoke("hide_arrow", hide_arrow_delay);
	}
	
	void quest_completed() {
		// The quest may have been freed during the one-second delay, in which case nothing is
		// claimed.
		if(quest == null) {
			return;
		}
		quest.get_reward();
		Config.gui_manager.quest_panel.add_completed_quest(this);
	}
	
	public void hide() {
		// Disabling the collider stops clicks during the fade-out, and any tooltip or arrow is
		// hidden with it.
		fade_effect.PlayReverse();
		collider.enabled = false;
		Tooltip.hide();
		hide_arrow();
	}
	
	public void show(bool is_new = true) {
		alpha_tween.enabled = false;
		fade_effect.PlayForward();
		highlight.alpha = 1;
		gameObject.SetActive(true);
		collider.enabled = true;
		// Only new quests play the sound and show the arrow, which waits until the fade-in has
		// finished.
		if(is_new) {
			MonoSingleton<SoundManager>.Instance.play("quest_new");
			Invoke("show_arrow", fade_effect.duration);
		}
	}
	
	private void show_arrow() {
		arrow.SetActive(true);
		arrow_scale_effect.PlayForward();
		arrow_icon.spriteName = "quest_new";
		arrow_name.text = LanguageManager.get_key("quest_branch_new");
		CancelInvoke("hide_arrow");
		// Also cancels a pending deactivate, so an earlier hide cannot switch off the arrow just
		// shown.
		CancelInvoke("deactivate_arrow");
		Invoke("hide_arrow", hide_arrow_delay);
	}
	
	private void on_icon_loaded(SimpleEvent e) {
		// The image is applied only if the widget exists, an image arrived and it is not the error
		// texture; otherwise the default stays.
		if (IconLoaded) {
			icon.mainTexture = _loader.image;
			icon.mainTexture.filterMode = FilterMode.Trilinear;
			icon.mainTexture.wrapMode = TextureWrapMode.Clamp;
			icon.MakePixelPerfect();
		}
	}
	
	private bool IconLoaded { 
		get { return icon != null && _loader.image != null && Config.image_load_manager.error_texture != _loader.image; }
	}

	public QuestBase Quest {
		get { return this.quest; }
	}

	public Texture Icon {
		get { return this.icon.mainTexture; }
	}
	
	private void hide_arrow() {
		arrow_scale_effect.PlayReverse();
		// The arrow is switched off only after the reverse scale tween has had time to finish.
		Invoke("deactivate_arrow", arrow_scale_effect.duration);
	}

	private void deactivate_arrow() {
		arrow.SetActive(false);
	}
	
	public bool IsFree {get {return quest == null && !fade_effect.enabled;}}
	
	public void free() {
		quest = null;
	}
}
