/*
 * Top HUD bar showing free workers out of the maximum and the remaining shield time, with buttons
 * that open the gold and shield shops. refresh rewrites the counters from app_user and
 * WorkerManager. update_language rewrites the labels and tooltips.
 */
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class TopPanel : BaseGuiElement {
   public UILabel workers;
   public UILabel shield;
   public UILabel workers_label;
   public UILabel shield_label;
   public UIButtonMessage buy_worker;
   public UIButtonMessage buy_shield;

   public TopPanel()
	{

	}

   // Use this for initialization
   public override void Start () {
       base.Start();
       // The whole bar is scaled uniformly by SharedConfig.gui_scale_top.
       transform.localScale = new Vector3(SharedConfig.gui_scale_top, SharedConfig.gui_scale_top, SharedConfig.gui_scale_top);
       setup_button(buy_worker, "show_buy_worker");
       setup_button(buy_shield, "show_buy_shield");
       workers_label.text = LanguageManager.get_key("user_workers");
       shield_label.text = LanguageManager.get_key("user_shield");
       update_language();
   }

   /// <summary>
   /// Queues a "sync" command to the server after a purchase.
   /// </summary>
   void on_buy_complite() {
       Config.request_queue.add_queued_command("sync", null, null, null);
   }

   /// <summary>
   /// Stores the flag as 1 or 0 on the user and queues the same value to the server.
   /// </summary>
   void shield_toggle(bool status) {
        Config.app_user.disable_shield = status ? 1 : 0;
        Config.request_queue.add_queued_command("set_disable_shield", new System.Collections.Hashtable() {
            {"disable_shield", Config.app_user.disable_shield}
        }, null, null);
   }

   void show_buy_worker() {
       GenericBaseDialog<GoldsShopDialog>.show_dialog(new System.Collections.Hashtable(){
            {"offset", 10f}
       });
   }

   void show_buy_shield() {
       GenericBaseDialog<ShieldsShopDialog>.show_dialog(null);
   }
   
   /// <summary>
   /// Tutorial shop: the back and close buttons are hidden, and only the worker item and the
   /// tutorial gold pack from SharedConfig.goods are offered.
   /// </summary>
   void on_tutorial_shop4() {
       GenericBaseDialog<GoldsShopDialog>.show_dialog(new System.Collections.Hashtable(){
            {"hide_back", true}, 
            {"hide_close", true},
            {"custom_items", new System.Collections.Hashtable(){
                {"worker", true},
                {"tutorial_gold", new System.Collections.Hashtable(){
                    {"tutorial_gold_pack", SharedConfig.goods["tutorial_gold_pack"]}
                }}
            }}
        });
   }

   public void refresh() {
       // Shows the shield countdown while shield_time is above zero, otherwise the no-shield text.
       if (Config.app_user.shield_time > 0)
           shield.text = StringHelper.seconds_to_time(Config.app_user.shield_time, 2);
       else
           shield.text = LanguageManager.get_key("user_no_shield");
	   // Free workers over the maximum, e.g. max 5 with 2 in work gives "3/5".
	   workers.text = string.Format("{0}/{1}", Config.app_user.max_workers - WorkerManager.InWorkCount, Config.app_user.max_workers);
   }

   public override void update_language()
   {
       workers_label.text = LanguageManager.get_key("user_workers");
       shield_label.text = LanguageManager.get_key("user_shield");
       setup_tooltip(workers, LanguageManager.get_key("tooltip_workers"));
       setup_tooltip(shield, LanguageManager.get_key("tooltip_shields"));
       setup_tooltip(buy_worker.gameObject, LanguageManager.get_key("tooltip_workers_buy"));
       setup_tooltip(buy_shield.gameObject, LanguageManager.get_key("tooltip_shields_buy"));
       // Only the no-shield text is translated here; a running countdown is left for refresh.
       if (Config.app_user.shield_time <= 0)
           shield.text = LanguageManager.get_key("user_no_shield");
   }
}
