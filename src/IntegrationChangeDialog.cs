/*
 * Shows a choice between keeping the player's current base and switching to another one when an
 * integration changes. The left card is always filled from the signed-in user. The right card
 * comes from the "base2" table, or from starter defaults when that is absent. The dialog type sets
 * the description and the button captions. Accept and reject close the dialog before running the
 * callback the caller supplied.
 */
using System.Collections;
using UnityEngine;

public class IntegrationChangeDialog : GenericBaseDialog<IntegrationChangeDialog>
{
	public UILabel title;
	public UILabel description_label;
	public UIButtonMessage accept_btn;
	public UIButtonMessage reject_btn;
	
	public IntegrationChangeDialogItem base1;
	public IntegrationChangeDialogItem base2;
	
	/// <summary>
	/// Optional callbacks taken from the parameters. Either may stay null, in which case its button
	/// just closes the dialog.
	/// </summary>
	SimpleDelegate _on_accept;
	SimpleDelegate _on_reject;
	
	public enum IntegrationDialogType
	{
		CHANGE_BASE,
		CHANGE_BASE_AND_DELETE,
		CHANGE_AND_START_NEW,
	};
	
	public static string get_prefab_path()
	{
		return "Dialogs/IntegrationChangeDialog";
	}
	
	public override void Start()
	{
		base.Start();
		
		title.text = LanguageManager.get_key("integration_change_title");
	}
	
	public override void init_dialog(Hashtable param)
	{
		base.init_dialog(param);
		
		// param must be non-null and must carry "type" (an int-compatible value) and
		// "integration_type"; only the two callbacks and "base2" are optional.
		if (param.ContainsKey("on_accept")) _on_accept = param["on_accept"] as SimpleDelegate;
		if (param.ContainsKey("on_reject")) _on_reject = param["on_reject"] as SimpleDelegate;
		
		var type = (IntegrationDialogType)(int)param["type"];
		
		var integration_type = param["integration_type"].ToString();
		var source_name = LanguageManager.get_key("integration_type_" + integration_type);
		
		var data1 = new Hashtable
		{
			{"name", Config.app_user.name},
			{"level", Config.app_user.level},
			{"hq_level", Config.app_user.hq_level},
			{"money", Config.app_user.money},
			{"gold", Config.app_user.gold},
		};
		
		// A missing key and a value that is not a Hashtable both give null here, and both lead to
		// the starter-values card.
		var data2 = param.ContainsKey("base2") ? param["base2"] as Hashtable : null;
		if (data2 == null)
		{
			data2 = new Hashtable
			{
				{"name", socialapi.DORDAVIOSocApi.socApiUser.first_name},
				{"level", 1},
				{"hq_level", 1},
				{"money", 2000},
				{"gold", 500},
			};
		}
		
		var accept_key = string.Empty;
		var reject_key = string.Empty;
		switch (type)
		{
			case IntegrationDialogType.CHANGE_BASE:
				accept_key = "integration_change_accept";
				reject_key = "integration_change_reject";
				
				description_label.text = LanguageManager.get_key("integration_change_simple", source_name);
				break;
			case IntegrationDialogType.CHANGE_BASE_AND_DELETE:
				accept_key = "integration_change_accept_will_delete";
				reject_key = "integration_change_reject_will_delete";
				
				// Only the deleting variant marks the current base card with "deleted", for the
				// card to render.
				data1["deleted"] = true;
				
				description_label.text = LanguageManager.get_key("integration_change_simple_delete", source_name);
				break;
			case IntegrationDialogType.CHANGE_AND_START_NEW:
				accept_key = "integration_change_accept_new_game";
				reject_key = "integration_change_reject_new_game";
				
				description_label.text = LanguageManager.get_key("integration_change_simple_new_game", source_name);
				break;
		}
		
		base1.from_hash(data1);
		base2.from_hash(data2);
		
		setup_button(accept_btn, "on_accept", LanguageManager.get_key(accept_key), "text");
		setup_button(reject_btn, "on_reject", LanguageManager.get_key(reject_key), "text");
	}

	void on_accept()
	{
		// Closing first means the callback runs after this dialog has been dismissed, so it can
		// open another dialog.
		close();
		if (_on_accept != null) _on_accept();
	}

	void on_reject()
	{
		close();
		if (_on_reject != null) _on_reject();
	}
}
