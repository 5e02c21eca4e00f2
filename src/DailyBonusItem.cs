/*
 * One day cell of the daily bonus list. init looks up the day's bonus config, rolls its reward
 * through the reward manager, and shows the money or gold amount. For the current day it also
 * stores the negated amount in the user's bonus_money or bonus_gold. The cell is then styled as
 * today, a past day or a future day.
 */
using UnityEngine;
using System.Collections;

public class DailyBonusItem : BaseGuiElement
{
    public UILabel name;
    public UILabel reward;

    public UISprite background;
    public UISprite prize_icon;
	public GameObject complete_Icon;

    UnityEngine.Color32 orange = new UnityEngine.Color32(255, 187, 13, 255);
    int prize;

    public void init( int current_day, int day)
    {
        Hashtable table;
        // A day has either one shared reward or entries per headquarters level, keyed "level" plus
        // the level number, for example level3.
        if ((SharedConfig.everyday_bonus[day.ToString()] as Hashtable).ContainsKey("reward"))
        {
            table = Config.reward_manager.get_drop("pick", (SharedConfig.everyday_bonus[day.ToString()] as Hashtable)["reward"] as RewardData, 1f);
        }
        else
        {
            Hashtable day_bonus = SharedConfig.everyday_bonus[day.ToString()] as Hashtable;
            table = Config.reward_manager.get_drop("pick", (day_bonus["level" + Config.app_user.hq_level] as Hashtable)["reward"] as RewardData, 1f);
        }
        // Money wins when both keys are present. If neither is present, prize keeps its earlier
        // value, which is 0 for a new cell.
        if (table.ContainsKey("money"))
        {
            prize = (int)table["money"];
            if (day == current_day)
                Config.app_user.bonus_money = (PLong)(-prize);
        }
        else if (table.ContainsKey("gold"))
        {
            prize = (int)table["gold"];
            if (day == current_day)
                Config.app_user.bonus_gold = (PLong)(-prize);
        }

        // Day 5 uses the next-days text, and other days use the single-day text.
        this.name.text = day == 5 ? LanguageManager.get_key("daily_bonus_dlg_nextdays", day.ToString()) :  LanguageManager.get_key("daily_bonus_dlg_day", day.ToString());
        this.reward.text = this.prize.ToString();
        this.reward.color = Color.white;
        this.prize_icon.color = Color.white;

        if (day == current_day)
        {
            this.name.color = this.orange;
            background.spriteName = "dialog_cell_active";
			if(complete_Icon != null)
				complete_Icon.SetActive(false);
        }
        else if (day < current_day)
        {
            UILabel label1 = this.name;
            Color grey = Color.grey;
            this.reward.color = grey;
            Color color = grey;
            label1.color = color;
            prize_icon.color = Color.white;
            background.spriteName = "dialog_cell_passive";
			if(complete_Icon != null)
				complete_Icon.SetActive(true);
        }
        else
        {
            this.name.color = this.orange;
            background.spriteName = "dialog_cell";
			if(complete_Icon != null)
				complete_Icon.SetActive(false);
        }
    }
}
