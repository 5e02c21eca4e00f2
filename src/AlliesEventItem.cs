/*
 * Event panel whose on_init points one button at the gold shop dialog and sets the button's
 * localized caption.
 */
using UnityEngine;

public class AlliesEventItem : EventDialogBaseUI {
	
	public UILabel buy_gold_label;
	public UIButtonMessage buy_gold_bt;
	
	public AlliesEventItem():base(){
	}
	
	public override void on_init(){
		setup_button(buy_gold_bt, "on_click");
		buy_gold_label.text = LanguageManager.get_key("buy_gold");
	}	
	
	void on_click(){
		GenericBaseDialog<GoldsShopDialog>.show_dialog(null);
	}
}
