/*
 * Keeps the player's name, rank, rating, level and experience readouts up to date, and opens the
 * rating and rename dialogs. Start binds the buttons and calls update_language, which sets the
 * tooltips and then calls refresh to fill the labels and animate the level bar.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Assets.Scripts.UI.Common;

public class PlayerPanel : BaseGuiElement {
    public UILabel exp;
    public UILabel level;
    public UILabel player_name;
    public UIButtonMessage btn_change_player_name;
    public UIButtonMessage btn_tops;
    public UILabel pvp;
    public UIButtonMessage pvp_button;
    public UIProgressBar level_progress_bar;
    public UISprite rank_icon;
    public GameObject new_achievment;

    public override void Start() {
        base.Start();
        setup_button(btn_change_player_name, "changeName");
        setup_button(btn_tops, "on_rating");

        update_language();
    }

    private void on_rating() {
        GenericBaseDialog<RatingDialog>.show_dialog(null);
    }

    public override void update_language() {
        setup_tooltip(btn_tops.gameObject, LanguageManager.get_key("tooltip_top"), TooltipType.String);
        setup_tooltip(pvp.gameObject, LanguageManager.get_key("tooltip_military_raiting"), TooltipType.String);
        refresh();
    }
    
    void on_buy_skidka() {
        GenericBaseDialog<GoldsShopDialog>.show_dialog(null);
    }
    
    void on_worker_action()
    {
        WorkersActionManager.Instance.show_dialog();
    }

    void changeName() {
        var flags = Config.app_user.tutorial_flag;
        // The rename dialog opens only while the change-name bit is clear in the user's tutorial
        // flags.
        if ((flags & SharedConfig.change_name_flag) == 0) {
            var ht = new Hashtable();
            ht["show_warning"] = "true";
            GenericBaseDialog<ChangeNameDialog>.show_dialog(ht);
        }
    }

    public void refresh() {
        player_name.text = LanguageManager.get_key("player_name_rang_format", Config.app_user.name, Config.app_user.rank_title);
        pvp.text = Config.app_user.rating.ToString();
	
        level.text = Config.app_user.level.ToString();

        exp.text = User.get_exp_percentage().ToString("0.#") + " %";
        setup_tooltip(exp.cachedGameObject, LanguageManager.get_key("tooltip_needed_xp", User.get_needed_xp(), (int) Config.app_user.level + 1));
        // The rank tooltip key is built from the rank and race, while the sprite name uses the
        // rank only.
        setup_tooltip(rank_icon.cachedGameObject, LanguageManager.get_key("rang_" + Config.app_user.rank + "_" + Config.app_user.race));
        rank_icon.spriteName = "human_rank_" + Config.app_user.rank;
        rank_icon.MakePixelPerfect();
        // Shrinks the icon to 80% after it has been set to its native size.
        rank_icon.cachedTransform.localScale = rank_icon.cachedTransform.localScale*0.8f;

        int finished_achievments_count = QuestManager.finished_achievments();
        if (finished_achievments_count > 0)
        {
            new_achievment.SetActive(true);   
        }
        else
        {
            new_achievment.SetActive(false);   
        }
        // The percentage (0–100) becomes a 0–1 bar value.
        float exp_percent = User.get_exp_percentage()/100;

        if (level_progress_bar.value != exp_percent) {
            // Stops any running tween on the bar first so two tweens never fight over value. The
            // duration is 5 seconds per full bar, so moving from 0.2 to 0.6 takes 2 seconds.
            HOTween.Kill(level_progress_bar);
            HOTween.To(level_progress_bar, Mathf.Abs(level_progress_bar.value - exp_percent)*5, "value",exp_percent);
        }
    }
}
