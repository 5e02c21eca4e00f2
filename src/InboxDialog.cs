/*
 * Runs the inbox window, which has four tabs: messages, defence log, attack log and training log.
 * init_dialog prepares the messages and defence panels up front, then opens one tab chosen by keys
 * in the parameter table. The attack and training panels are only initialised when their tab is
 * opened. Each tab handler refreshes its panel, then shows the matching tab page and highlights
 * the matching button at the same index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socialapi;

public class InboxDialog : TabDialog<InboxDialog>
{
	public UILabel title;
	public InboxAttackPanel attack_log_panel;
	public InboxDefencePanel defence_log_panel;
	public InboxMessagesPanel inbox_panel;
	public InboxTrainingPanel training_log_panel;
	
	private List<AttackListItem> _attacks;
	private List<AttackListItem> _training;
	
	public static string get_prefab_path()
	{
		return "Dialogs/InboxDialog";
	}
	
	public override void Start()
	{
		base.Start();
		
		title.text = LanguageManager.get_key("inbox_dialog_title");
		
		// Button order matches the tab indices the handlers pass to show_tab and set_active_btn (0
		// to 3).
		setup_button(tabs_btns[0], "on_messages", LanguageManager.get_key("inbox_dialog_title"), "text");
		setup_button(tabs_btns[1], "on_deffence", LanguageManager.get_key("defence_dialog_title"), "text");
		setup_button(tabs_btns[2], "on_attack", LanguageManager.get_key("attack_dialog_title"), "text");
		setup_button(tabs_btns[3], "on_training", LanguageManager.get_key("training_dialog_title"), "text");
		setup_button(close_btn, "close");
	}
	
	public override void init_dialog(Hashtable param)
	{
		inbox_panel.init();
		defence_log_panel.init();
		
		// Only the presence of a key matters, not its value. If several keys are given, each
		// handler runs in turn, so the last one (training) is the tab left showing.
		var show_default = true;
		if (param != null) 
		{
			if (param.ContainsKey("on_messages"))
			{
				on_messages();
				show_default = false;
			}
			
			if (param.ContainsKey("on_deffence"))
			{
				on_deffence();
				show_default = false;
			}
			
			if (param.ContainsKey("on_attack"))
			{
				on_attack();
				show_default = false;
			}
			
			if (param.ContainsKey("on_training"))
			{
				on_training();
				show_default = false;
			}
		}
		
		// A null table, or one with none of the four keys, falls back to the messages tab.
		if (show_default == true) 
		{
			on_messages();
		}
	}
	
	void on_messages()
	{
		inbox_panel.update_message_counter();
		
		show_tab(0);
		set_active_btn(0);
	}
	
	void on_deffence()
	{
		defence_log_panel.update_message_counter();
		
		show_tab(1);
		set_active_btn(1);
	}
	
	void on_attack()
	{
		attack_log_panel.init();
		
		show_tab(2);
		set_active_btn(2);
	}
	
	void on_training()
	{
		training_log_panel.init();
		
		show_tab(3);
		set_active_btn(3);
	}
	
	public void update_inbox()
	{
		inbox_panel.update_inbox();
	}
}
