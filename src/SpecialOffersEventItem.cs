/*
 * Special offers panel: on_init shows the gold-buy widget with the event data, and Update looks up
 * the time left by the "specialoffers" key instead of the numeric id.
 */
using UnityEngine;

public class SpecialOffersEventItem : EventDialogBaseUI {
	
	public BuyGoldEventsDialog buy_gold_bt;
	
	public SpecialOffersEventItem():base(){
	}
	
	public override void on_init (){
		buy_gold_bt.gameObject.SetActive(true);
		buy_gold_bt.Init(_data);
	}
	
	public override void Update(){
		int seconds = Singleton<ActionsManager>.Instance.action_end_time_in_sec("specialoffers");
		if(seconds > 0){
			timer.seconds = seconds;
		}else{
			Config.gui_manager.close_all_dialogs();
		}
	}	
}
