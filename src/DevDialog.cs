/*
 * Developer tools dialog whose buttons run cheat and diagnostic actions. init_dialog binds each
 * button to a handler method by name. The handlers queue cheat commands to the server, open the
 * console, start a new account, check the in-app billing state, or trigger crashes, errors and
 * freezes through ErrorManager. Reset needs two steps: a confirmation alert, then a second alert
 * telling the player to restart.
 */
using UnityEngine;
using System.Collections;

public class DevDialog : GenericBaseDialog<DevDialog>
{	
	public UIButtonMessage btn_reset;
	public UIButtonMessage btn_new_account;
	public UIButtonMessage btn_console;
	public UIButtonMessage btn_lvlup;
	public UIButtonMessage btn_add_gold;
	public UIButtonMessage btn_fix_google_iab;
	public UIButtonMessage btn_crash_game;
	public UIButtonMessage btn_make_error;
	public UIButtonMessage btn_freeze_game;
	public UIButtonMessage btn_crash_next_startup;
	public UIButtonMessage btn_close;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/DevDialog";
	}
	
	public override void init_dialog(Hashtable prms)
	{
		// The second argument names a handler method below as a string, so renaming a handler
		// means updating it here.
		setup_button(btn_reset, "on_reset", "Reset", "text");	
		setup_button(btn_new_account, "on_reset_account", "New account", "text");	
		setup_button(btn_console, "on_console", "Console", "text");	
		setup_button(btn_lvlup, "on_lvlup", "Level up", "text");			
		setup_button(btn_add_gold, "on_add_gold", "Add gold", "text");
        setup_button(btn_fix_google_iab, "fix_google_iab", "Fix Google Purchases", "text");
		setup_button(btn_crash_game, "crash_game", "Crash Game", "text");
		setup_button(btn_make_error, "make_error", "Make Error", "text");
		setup_button(btn_freeze_game, "freeze_game", "Freeze game", "text");
		setup_button(btn_crash_next_startup, "crash_game_next", "Crash Game next", "text");
		
		// Close gets no label text, unlike the other buttons.
		setup_button(btn_close, "close");
	}
	
	void on_reset()
	{
		Hashtable prms = new Hashtable();
		prms.Add("title", "Reset");
		prms.Add("text", "Do you want to reset current user ?");
		prms.Add("on_ok", new SimpleDelegate(on_reset_confirm));
		
		GenericBaseDialog<AlertDialog>.show_dialog(prms);
	}
	
	void on_reset_confirm()
	{
		// The reset command is only queued here. The follow-up alert sets no_ok and no_close and
		// passes no on_ok callback, unlike the confirmation alert.
		Config.request_queue.add_queued_command("cheat_action", new Hashtable{{"action", "reset"}});
			
		var prms = new Hashtable();
		prms.Add("title", "Reset");
		prms.Add("text", "Please restart game");
		prms.Add("no_ok", true);
		prms.Add("no_close", true);	

		GenericBaseDialog<AlertDialog>.show_dialog(prms);
	}
	
	void on_reset_account()
	{
		Config.scene.new_account();
	}
	
	void on_console()
	{
		GenericBaseDialog<ConsoleDialog>.show_dialog();
	}
	
	void on_lvlup()
	{
		Config.request_queue.add_queued_command("cheat_action", new Hashtable{{"action", "lvlup"}});
	}
	
	void on_add_gold()
	{
		// Uses the urgent queue instead of add_queued_command, with the gift key "gold_2".
		Config.request_queue.add_urgent_command("add_gold", new Hashtable{{"key", "gold_2"}});
	}
	
	public override bool animate
	{
		get 
		{
			return true;
		}
	}
	
	/// <summary>
	/// Each check logs and returns, so one press performs at most one step. If billing is
	/// uninitialized, the first press starts Init, and a later press moves on to consuming any
	/// pending products.
	/// </summary>
	public void fix_google_iab()
	{
	    if (!IAPController.Instance.IsBillingSupported)
	    {
	        RtsDebug.Log("Goggle In-app Billing is not supported");
	        return;
	    }
	
	    if (IAPController.Instance.IsLoading)
	    {
	        RtsDebug.Log("Goggle In-app Billing is loading, try later.");
	        return;
	    }
	
	    if (!IAPController.Instance.IsInited)
	    {
	        RtsDebug.Log("Goggle In-app Billing is not inited, starting init, try later.");
	        IAPController.Instance.Init();
	        return;
	    }
	
	    if (IAPController.Instance.HasNotConsumedProducts)
	    {
	        RtsDebug.Log("Goggle In-app Billing has unconsumed products, consuming...");
	        IAPController.Instance.ForceConsumeAll();
	        return;
	    }
	
	    RtsDebug.Log("Goggle In-app Billing is okay, no problems found.");
	}
	
	void crash_game ()
	{
		ErrorManager.Instance.crash_game();
	}
	
	void crash_game_next ()
	{
		ErrorManager.Instance.crash_next_startup();
	}
	
	void freeze_game ()
	{
		ErrorManager.Instance.freeze_game ();
	}
	
	void make_error ()
	{
		ErrorManager.Instance.throw_error ();
	}
	
}
