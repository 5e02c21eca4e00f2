/*
 * Links the player's game account to external mobile network accounts identified by the strings
 * "fb", "gpg", "gc" and "od". init subscribes handlers to account-change events. Each handler
 * compares the account the network now reports with the stored UserIntegration of that type, then
 * either records success or queues a "try_integrate" command. load_data loads the stored
 * integrations, checks them against the live accounts and, when the data carries an "integration"
 * event, opens a dialog whose callbacks act on the saved `temp_type`. Successful links are saved
 * as "integration_<type>" settings so a later session can reconnect.
 * `Config.scene.disable_restart` is set while a link is undecided and cleared when it settles.
 */
using System.Collections;
using System.Collections.Generic;
using socialapi;
using UnityEngine;

public class IntegrationManager : Singleton<IntegrationManager>
{
	public const string INTEGRATION_FB = "fb";

	public const string INTEGRATION_GPG = "gpg";

	public const string INTEGRATION_GC = "gc";

	public const string INTEGRATION_OD = "od";

	private MobileNetwork network;

	private List<UserIntegration> integrations;

	private bool _inited;

	/// <summary>
	/// The integration type under decision, set by do_action and read by every dialog callback, so
	/// only one decision can be pending at a time.
	/// </summary>
	private string temp_type = string.Empty;

	/// <summary>
	/// "fb" is absent here, so check_last_success_integration never reconnects it from saved
	/// settings.
	/// </summary>
	private string[] all_integrations_type = new string[3] { "gpg", "gc", "od" };

	public IntegrationManager()
	{
		integrations = new List<UserIntegration>();
		network = DORDAVIOSocApi.api as MobileNetwork;
		if (network == null)
		{
			Debug.LogWarning("Api is not mobile!");
		}
	}

	public void init()
	{
		// The flag stops duplicate subscriptions; reset clears it so a later init subscribes
		// again.
		if (!_inited)
		{
			network.facebook_api.addEventListener(MobileApiEvent.FB_INITED, on_fb_inited);
			network.google_play_games_api.addEventListener(MobileApiEvent.ACCOUNT_CHANGE, on_google_account_change);
			network.facebook_api.addEventListener(MobileApiEvent.FB_ACCOUNT_CHANGE, on_facebook_account_change);
			network.odnoklassniki_api.addEventListener(MobileApiEvent.ACCOUNT_CHANGE, on_odnoklassniki_account_change);
			_inited = true;
		}
	}

	public void reset()
	{
		// The stored integrations are cleared and the handlers unhooked, and the Facebook and
		// Google Play Games APIs are also reset.
		integrations.Clear();
		network.google_play_games_api.removeEventListener(MobileApiEvent.ACCOUNT_CHANGE, on_google_account_change);
		network.google_play_games_api.reset();
		network.facebook_api.removeEventListener(MobileApiEvent.FB_INITED, on_fb_inited);
		network.facebook_api.removeEventListener(MobileApiEvent.FB_ACCOUNT_CHANGE, on_facebook_account_change);
		network.facebook_api.reset();
		network.odnoklassniki_api.removeEventListener(MobileApiEvent.ACCOUNT_CHANGE, on_odnoklassniki_account_change);
		_inited = false;
	}

	private void on_google_inited(SimpleEvent ev)
	{
	}

	private void on_game_center_inited(SimpleEvent ev)
	{
	}

	private void on_fb_inited(SimpleEvent ev)
	{
	}

	public void toggle_integration(string type)
	{
		// Restarts are blocked and the loading indicator is shown until an account-change handler
		// or on_fail_integration clears them.
		Config.scene.disable_restart = true;
		Config.gui_manager.toggle_loading(true);
		switch (type)
		{
		case "fb":
			if (network.facebook_api.isConnected())
			{
				network.facebook_api.disconnect();
			}
			else
			{
				network.facebook_api.connect();
			}
			break;
		case "gpg":
			if (network.google_play_games_api.isConnected())
			{
				network.google_play_games_api.disconnect();
			}
			else
			{
				network.google_play_games_api.connect();
			}
			break;
		case "gc":
			// A Game Center session that is connected but not linked to the stored account calls
			// connect again instead of disconnecting, so the account flow runs once more.
			if (network.game_center_api.isConnected() && is_full_integrated("gc"))
			{
				network.game_center_api.disconnect();
			}
			else
			{
				network.game_center_api.connect();
			}
			break;
		case "od":
			if (network.odnoklassniki_api.isConnected())
			{
				network.odnoklassniki_api.disconnect();
			}
			else
			{
				network.odnoklassniki_api.connect();
			}
			break;
		}
	}

	public string get_account(string type)
	{
		// Returns an empty string for an unknown type or a disconnected network.
		IMobileApi network_api = get_network_api(type);
		if (network_api != null && network_api.isConnected())
		{
			return network_api.account;
		}
		return string.Empty;
	}

	public void disconnect(string type)
	{
		IMobileApi network_api = get_network_api(type);
		if (network_api != null && network_api.isConnected())
		{
			network_api.disconnect();
		}
	}

	public bool is_connected(string type)
	{
		IMobileApi network_api = get_network_api(type);
		return network_api != null && network_api.isConnected();
	}

	/// <summary>
	/// True only when a stored record exists, the network is connected, and both report the same
	/// account; a stored "A" against a live "B" gives false.
	/// </summary>
	public bool is_full_integrated(string type)
	{
		UserIntegration integration = get_integration(type);
		if (integration == null)
		{
			return false;
		}
		IMobileApi network_api = get_network_api(type);
		if (network_api == null || !network_api.isConnected())
		{
			return false;
		}
		return integration.account == network_api.account;
	}

	private void on_google_account_change(SimpleEvent ev)
	{
		Config.gui_manager.toggle_loading(false);
		// An empty account is ignored after hiding the loading indicator, so no success or request
		// is recorded.
		if (!string.IsNullOrEmpty(network.google_play_games_api.account))
		{
			UserIntegration integration = get_integration("gpg");
			IMobileApi network_api = get_network_api("gpg");
			// A match with the stored record finishes the link locally; otherwise the new account
			// is sent to the server with "try_integrate", and restarts stay blocked.
			if (integration != null && integration.account == network_api.account)
			{
				on_succses_integration("gpg");
				Config.scene.disable_restart = false;
				Config.gui_manager.refresh_gui();
			}
			else
			{
				Config.scene.disable_restart = true;
				Debug.Log("ON GOOGLE ACCOUNT " + network_api.account);
				Config.request_queue.add_queued_command("try_integrate", new Hashtable
				{
					{ "account", network_api.account },
					{ "type", "gpg" }
				});
			}
		}
	}

	private void on_gamecenter_account_change(SimpleEvent e)
	{
		Config.gui_manager.toggle_loading(false);
		// Same flow as the Google handler, for type "gc".
		if (!string.IsNullOrEmpty(network.game_center_api.account))
		{
			UserIntegration integration = get_integration("gc");
			IMobileApi network_api = get_network_api("gc");
			if (integration != null && integration.account == network_api.account)
			{
				on_succses_integration("gc");
				Config.scene.disable_restart = false;
				Config.gui_manager.refresh_gui();
			}
			else
			{
				Config.scene.disable_restart = true;
				Config.request_queue.add_queued_command("try_integrate", new Hashtable
				{
					{ "account", network.game_center_api.account },
					{ "type", "gc" }
				});
			}
		}
	}

	private void on_odnoklassniki_account_change(SimpleEvent ev)
	{
		Config.gui_manager.toggle_loading(false);
		// Same flow as the Google handler, for type "od".
		if (!string.IsNullOrEmpty(network.odnoklassniki_api.account))
		{
			UserIntegration integration = get_integration("od");
			IMobileApi network_api = get_network_api("od");
			if (integration != null && integration.account == network_api.account)
			{
				on_succses_integration("od");
				Config.scene.disable_restart = false;
				Config.gui_manager.refresh_gui();
			}
			else
			{
				Config.scene.disable_restart = true;
				Config.request_queue.add_queued_command("try_integrate", new Hashtable
				{
					{ "account", network.odnoklassniki_api.account },
					{ "type", "od" }
				});
			}
		}
	}

	public void load_data(Hashtable data)
	{
		// Handlers are hooked before any data is applied, so account changes are observed even
		// when the data has no integrations.
		init();
		if (data.ContainsKey("integrations"))
		{
			// The list is replaced only when the key is present, and accounts are checked only
			// after the whole list is loaded.
			integrations.Clear();
			ArrayList arrayList = data["integrations"] as ArrayList;
			foreach (Hashtable item in arrayList)
			{
				UserIntegration userIntegration = new UserIntegration();
				userIntegration.from_json_data(item);
				integrations.Add(userIntegration);
			}
			check_accounts();
		}
		if (data.ContainsKey("integration"))
		{
			// Handled after the list so dialog callbacks see the fresh integrations.
			Hashtable hashtable = data["integration"] as Hashtable;
			do_action(hashtable);
		}
	}

	private void on_facebook_account_change(SimpleEvent ev)
	{
		Config.gui_manager.toggle_loading(false);
		// Same flow as the Google handler, for type "fb".
		if (!string.IsNullOrEmpty(network.facebook_api.account))
		{
			UserIntegration integration = get_integration("fb");
			IMobileApi network_api = get_network_api("fb");
			if (integration != null && integration.account == network_api.account)
			{
				on_succses_integration("fb");
				Config.scene.disable_restart = false;
				Config.gui_manager.refresh_gui();
			}
			else
			{
				Config.scene.disable_restart = true;
				Config.request_queue.add_queued_command("try_integrate", new Hashtable
				{
					{ "account", network.facebook_api.account },
					{ "type", "fb" }
				});
			}
		}
	}

	public IMobileApi get_network_api(string type)
	{
		// Unknown types map to null, which callers treat as not connected.
		switch (type)
		{
		case "gc":
			return network.game_center_api;
		case "fb":
			return network.facebook_api;
		case "gpg":
			return network.google_play_games_api;
		case "od":
			return network.odnoklassniki_api;
		default:
			return null;
		}
	}

	public UserIntegration get_integration(string type)
	{
		// Returns the first record of that type, or null when none exists.
		foreach (UserIntegration integration in integrations)
		{
			if (integration.type == type)
			{
				return integration;
			}
		}
		return null;
	}

	private void check_accounts()
	{
		foreach (UserIntegration integration in integrations)
		{
			// For each record, a type saved as successful reconnects with connect_after_load;
			// otherwise the record is dropped only when the accounts differ. For example, a "gpg"
			// record holding "A" with no saved flag, while the network reports "B", is
			// disconnected.
			bool flag = false;
			bool flag2 = SettingsManager.read_bool("integration_" + integration.type);
			IMobileApi network_api = get_network_api(integration.type);
			if (network_api != null)
			{
				if (flag2)
				{
					network_api.connect_after_load();
				}
				else
				{
					flag = integration.account != network_api.account;
				}
			}
			if (flag)
			{
				Debug.Log("Bad integration " + integration.type + " " + integration.account);
				disconnect(integration.type);
			}
		}
	}

	public void check_last_success_integration()
	{
		string[] array = all_integrations_type;
		foreach (string text in array)
		{
			Debug.Log("CHECK AFTER LOAD " + text);
			// Only types whose last link was saved as successful are reconnected.
			bool flag = SettingsManager.read_bool("integration_" + text);
			if (flag)
			{
				Debug.Log(text + " was in last session");
				IMobileApi network_api = get_network_api(text);
				if (network_api != null)
				{
					Debug.Log(text + " trying to connect");
					network_api.connect_after_load();
				}
			}
		}
	}

	private void do_action(Hashtable command)
	{
		// The event chooses one of three IntegrationChangeDialog modes, each with its own accept
		// callback and a shared on_cancel_base; "base2" is passed as null when absent.
		string text = command["event"].ToString();
		temp_type = command["type"].ToString();
		Hashtable data_hash = ((!command.ContainsKey("base2")) ? null : (command["base2"] as Hashtable));
		switch (text)
		{
		case "already_integrated":
			GenericBaseDialog<IntegrationChangeDialog>.show_dialog(new Hashtable
			{
				{
					"on_accept",
					new SimpleDelegate(on_accept_new_base)
				},
				{
					"on_reject",
					new SimpleDelegate(on_cancel_base)
				},
				{
					"type",
					IntegrationChangeDialog.IntegrationDialogType.CHANGE_AND_START_NEW
				},
				{ "base2", data_hash },
				{ "integration_type", temp_type }
			});
			break;
		case "accept_new_base":
			GenericBaseDialog<IntegrationChangeDialog>.show_dialog(new Hashtable
			{
				{
					"on_accept",
					new SimpleDelegate(on_accept_base)
				},
				{
					"on_reject",
					new SimpleDelegate(on_cancel_base)
				},
				{
					"type",
					IntegrationChangeDialog.IntegrationDialogType.CHANGE_BASE_AND_DELETE
				},
				{ "base2", data_hash },
				{ "integration_type", temp_type }
			});
			break;
		case "unlogin_accept_new_base":
			GenericBaseDialog<IntegrationChangeDialog>.show_dialog(new Hashtable
			{
				{
					"on_accept",
					new SimpleDelegate(on_accept_base_unlogin)
				},
				{
					"on_reject",
					new SimpleDelegate(on_cancel_base)
				},
				{
					"type",
					IntegrationChangeDialog.IntegrationDialogType.CHANGE_BASE
				},
				{ "base2", data_hash },
				{ "integration_type", temp_type }
			});
			break;
		// "success" only saves the flag; any unknown event refreshes the GUI and allows restarts
		// again.
		case "success":
			on_succses_integration(temp_type);
			break;
		default:
			Config.gui_manager.refresh_gui();
			Config.scene.disable_restart = false;
			break;
		}
	}

	public void on_succses_integration(string type)
	{
		// Only saves the flag; it leaves the restart lock and loading indicator unchanged.
		if (!string.IsNullOrEmpty(type))
		{
			SettingsManager.write_bool("integration_" + type, true);
		}
	}

	public void on_fail_integration(string type)
	{
		// Clears the saved flag and releases both the restart lock and the loading indicator, even
		// when the type is empty.
		if (!string.IsNullOrEmpty(type))
		{
			SettingsManager.write_bool("integration_" + type, false);
		}
		Config.scene.disable_restart = false;
		Config.gui_manager.toggle_loading(false);
	}

	private void on_cancel_base()
	{
		// Declining forgets the type and disconnects its network so the unlinked account does not
		// stay active.
		on_fail_integration(temp_type);
		disconnect(temp_type);
		Config.scene.disable_restart = false;
	}

	private void on_accept_new_base()
	{
		// The link is saved before the scene starts a new account.
		on_succses_integration(temp_type);
		Config.scene.disable_restart = false;
		Config.scene.new_account();
	}

	private void on_accept_base_unlogin()
	{
		// Every other stored integration type is disconnected, so only the one being confirmed
		// stays connected.
		foreach (UserIntegration integration in integrations)
		{
			if (integration.type != temp_type)
			{
				disconnect(integration.type);
			}
		}
		on_accept_base();
	}

	private void on_accept_base()
	{
		string empty = string.Empty;
		Config.scene.disable_restart = false;
		switch (temp_type)
		{
		case "fb":
			empty = network.facebook_api.account;
			break;
		case "gpg":
			empty = network.google_play_games_api.account;
			break;
		case "gc":
			empty = network.game_center_api.account;
			break;
		case "od":
			empty = network.odnoklassniki_api.account;
			break;
		}
		// When the network reports no account, no "confirm_integrate" command is queued and no
		// success flag is saved.
		if (!string.IsNullOrEmpty(empty))
		{
			Config.request_queue.add_queued_command("confirm_integrate", new Hashtable
			{
				{ "account", empty },
				{ "type", temp_type }
			});
			on_succses_integration(temp_type);
		}
	}

	public string get_native_network_id()
	{
		string text = string.Empty;
		// Only the "gpg" network is checked; the literal "None" is returned when it is not
		// connected.
		text = "gpg";
		IMobileApi network_api = get_network_api(text);
		if (network_api != null && network_api.isConnected())
		{
			return network_api.account;
		}
		return "None";
	}

	public void add_achievement_progress(QuestBase quest)
	{
		// Progress of 100 is sent only when the quest defines an "_android_id" and the "gpg" link
		// is fully integrated.
		string param = quest.base_class.get_param("_android_id", string.Empty);
		if (!string.IsNullOrEmpty(param) && is_full_integrated("gpg"))
		{
			network.google_play_games_api.add_achievement_progress(param, 100f);
		}
	}

	public void show_achievements()
	{
		network.google_play_games_api.show_achievements();
	}
}
