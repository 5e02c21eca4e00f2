/*
 * Runs a line-based TCP chat link. A background thread connects, sends a login command, reads
 * bytes up to each newline and queues each message. Update on the main thread takes one queued
 * message per frame, parses its JSON and feeds its posts and events to the chat panel. Outgoing
 * commands are JSON objects written with a trailing newline, and a dropped socket is reopened by
 * Update once the reconnect timer passes. Hidden users carry expiry times that are kept through
 * SettingsManager. Donation commands go out one at a time, each waiting for its matching donate
 * event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JsonFx.Json;
using UnityEngine;

public class ChatManager : MonoSingleton<ChatManager>
{
	private Socket socket;
	private NetworkStream stream;
	/// <summary>
	/// Shared by the reader thread and the main thread, so every access is made under a lock on the
	/// queue itself.
	/// </summary>
	private Queue _queue_messages;
	private float _reconnect_timer = 0;
	private Thread _current_thread;
	private bool _need_reconnect = false;
	private List<Hashtable> _donate_queue = new List<Hashtable>();
	private Hashtable _hide_users;
	private string _server;
	private int _port;
	private Hashtable _current_donate_cmd = null;

	private void Awake ()
	{
		string hide_users = PlayerPrefs.GetString("chat_hide");
		if (string.IsNullOrEmpty(hide_users))
		{
			hide_users = "{}";
		}
		// Values in this table are server-time stamps at which each hide ends.
		_hide_users = MiniJsonExtensions.hashtableFromJson(SettingsManager.chat_hide_data);
		_queue_messages = new Queue();
		socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
	}

	public void reset ()
	{
		disconnect();
		// MaxValue keeps the timer from ever firing, and clearing _need_reconnect stops Update
		// from reconnecting until connect is called again.
		_reconnect_timer = float.MaxValue;
		_need_reconnect = false;
	}

	public void select_server()
	{
		var viewer_id = Config.viewer_id.GetHashCode();
		// A negative hash gives a negative remainder, and Abs turns it into a valid index: hash -7
		// with 3 servers gives -1, which becomes 1.
		var idx = Mathf.Abs(viewer_id % SharedConfig.chat_servers.Length);
		var server = SharedConfig.chat_servers[idx];
		var parts = server.Split(':');
		_server = parts[0];
		// Each entry must read host:port; int.Parse throws if the port part is missing or not a
		// number.
		_port   = int.Parse(parts[1]);
	}

	public void connect()
	{
		if (string.IsNullOrEmpty(_server))
		{
			select_server();
		}
		_need_reconnect = true;
		// Arms a retry 5 seconds from now: if this attempt fails, Update calls connect again once
		// the time has passed.
		_reconnect_timer = Time.time + 5;

		if (_current_thread != null){
			try
			{
				// A previous thread means the old socket has been used, and a closed Socket can't
				// be reused, so a fresh one is made before the new thread starts.
				socket.Close();
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			catch (Exception e) 
			{
				Debug.Log(e.Message);
				Debug.Log(e.StackTrace);
			}
		}


		_current_thread = new Thread(new ThreadStart(thread_loop));
		_current_thread.Start();
	}

	public void disconnect()
	{
		if (_current_thread != null){
			socket.Close();
			if (stream != null)
			{
				stream.Dispose();
			}	
		}
	}

	private void thread_loop()
	{
		RtsDebug.Log("Connecting chat to "+_server+":"+_port);
		
		try {
			socket.Connect(_server, _port);
		}
		catch (System.Exception e)
		{
			Debug.Log(e);
			// A failed connect ends the thread; the retry comes from Update's timer.
			return;
		}

		stream = new NetworkStream(socket);


		var request = new Hashtable();
		request.Add("cmd", "login");
		request.Add("user_id", Config.viewer_id);

		// Login is the first message sent; write_to_socket ignores calls until the stream exists.
		write_to_socket(request.toJson());
		try
		{
			var one_message = string.Empty;
			int readed;
			while (socket.Connected && stream.CanRead)
			{
				// Bytes are read one at a time and each becomes one char, so multi-byte text
				// arrives split up; parse_response later converts the string from iso-8859-1 to
				// UTF-8.
				readed = stream.ReadByte();
				if (readed == '\n')
				{
					lock (_queue_messages)
					{
						// The newline itself is not stored in the queued message.
						_queue_messages.Enqueue(one_message);
					}
					one_message = string.Empty;
					continue;
				}

				one_message += char.ConvertFromUtf32(readed);
			}
		}
		catch (System.Exception e)
		{
			Debug.Log(e);
		}
	}

	private void parse_response(string resp)
	{
		// Messages that arrive while Config.is_connected is false are dropped, not queued again.
		if (string.IsNullOrEmpty(resp) || !Config.is_connected)
		{
			return;
		}

		resp = EncodingHelper.convert(Encoding.GetEncoding("iso-8859-1"), Encoding.UTF8, resp);
		Hashtable datas = MiniJsonExtensions.hashtableFromJson(resp);
		if (datas == null)
		{
			return;
		}

		// Only the presence of the old key counts, and the flag is passed on to the panel for
		// every post and event.
		bool is_old = datas.ContainsKey("old");
		string chanel = datas["chanel"].ToString();
		if (datas["posts"] is ArrayList)
		{
			ArrayList list_posts = (ArrayList)datas["posts"];
			for (int i=0; i < list_posts.Count; i++)
			{
				Config.gui_manager.chat_panel.add_line(chanel, list_posts[i] as Hashtable, is_old);
				// Posts outside the common channel are also checked as clan actions.
				if (chanel != "common")
				{
					process_clan_post(list_posts[i] as Hashtable);
				}
			}
		}
		if (datas["events"] is ArrayList)
		{
			ArrayList events = (ArrayList)datas["events"];
			for (int i=0; i < events.Count; i++) 
			{
				Config.gui_manager.chat_panel.add_event(chanel, events[i] as Hashtable, is_old);
				// Every event is checked against the pending donation, so the reply to our own
				// donate command releases the next one in the queue.
				check_my_donate_event(events[i] as Hashtable);
			}
		}
	}

	public void Clear()
	{
		Config.gui_manager.chat_panel.reset();
	}

	public void Update()
	{
		if (socket == null || !socket.Connected)
		{
			if (_need_reconnect && _reconnect_timer < Time.time)
			{
				connect();
			}
			return;
		}
		lock (_queue_messages)
		{
			// Only one message is handled per frame, so a backlog drains over several frames.
			if (_queue_messages.Count > 0)
			{
				var message = _queue_messages.Dequeue() as string;
				parse_response(message);
				Config.gui_manager.chat_panel.update_chat();
			}
		}
	}

	public void OnDisable() 
	{
		if (socket != null)
		{
			socket.Close();
		}
	}

	public void write_text(string chanel, string text) 
	{
		// удаляем 4х байтовые utf-8 символы
		text = StringHelper.stripNonASCII(StringHelper.RemoveSurrogateParis(text));
		if (!socket.Connected || string.IsNullOrEmpty(text))
		{
			return;
		}

		// Cut to at most 160 characters after stripping and before the ban check.
		text = text.Substring(0, Mathf.Min(160, text.Length));

		// A banned user gets a dialog with the ban end time and reason, and nothing is sent.
		if (Config.app_user.is_chat_banned)
		{
			string text_reason  = LanguageManager.get_key("chat_banned_text", new object[]{ StringHelper.time_to_date(Config.app_user.chat_ban_time, false) });
			text_reason += "\n\n";
			text_reason        += LanguageManager.get_key("chat_ban_reason_text") + " " + LanguageManager.get_key("chat_ban_reason"+Config.app_user.chat_ban_reason);

			Hashtable dialog_data = new Hashtable();
			dialog_data.Add("title", LanguageManager.get_key("chat_banned_title"));
			dialog_data.Add("text", text_reason);
			AlertDialog.show_dialog(dialog_data);
			return;
		}

		Hashtable request = new Hashtable();
		request.Add("cmd", "post");
		request.Add("chanel", chanel);
		request.Add("text", text);

		write_to_socket(request.toJson());
	}

	public void call_clan_help(int current_capacity, int capacity, string text)
	{
		// удаляем 4х байтовые utf-8 символы
		text = StringHelper.stripNonASCII(StringHelper.RemoveSurrogateParis(text));

		Hashtable request = new Hashtable();
		request.Add("cmd", "call_clan_help");
		request.Add("current_capacity", current_capacity);
		request.Add("capacity", capacity);
		request.Add("text", text);

		write_to_socket(request.toJson());
	}

	public void send_clan_action(Hashtable param)
	{
		Hashtable request = new Hashtable();
		request.Add("cmd", "clan_action");
		request.Add("data", param.toJson());

		write_to_socket(request.toJson());		
	}

	public void share_replay(AttackListItemBase attack_log_item)
	{
		var victim   = !attack_log_item.IsAttack ? attack_log_item.Title : Config.app_user.name;
		var attacker = attack_log_item.IsAttack ? attack_log_item.Title : Config.app_user.name;

		var replay = new Hashtable();
		replay.Add("title", LanguageManager.get_key("сhat_replay_title", victim, attacker));
		replay.Add("percents", attack_log_item.Buildings);
		replay.Add("replay", attack_log_item.ReplayFilename);

		Hashtable request = new Hashtable();
		request.Add("cmd", "share_replay");
		request.Add("data", replay.toJson());

		write_to_socket(request.toJson());
	}

	public void update_user()
	{
		var request = new Hashtable();
		request.Add("cmd", "update_user");
		
		write_to_socket(request.toJson());
	}

	public void update_clan()
	{
		var request = new Hashtable();
		request.Add("cmd", "update_clan");
		request.Add("clan_id", Config.app_user.clan_id);
		
		write_to_socket(request.toJson());
	}

	private void write_to_socket(string data)
	{
		if (stream == null || !stream.CanWrite)
		{
			return;
		}

		try 
		{
			// The writer is flushed but not disposed; disposing it would also close the shared
			// stream.
			StreamWriter sw = new StreamWriter(stream);
			sw.Write(data + "\n");
			sw.Flush();
		}catch (Exception e) 
		{
			RtsDebug.Log("[Chat] " + e.ToString());
			// After a failed write, marking for reconnect and disconnecting lets Update see the
			// socket as down and reconnect once the timer passes.
			_need_reconnect = true;
			socket.Disconnect(false);
		}
	}

	public bool is_user_hided(string user_id)
	{
		if (_hide_users.ContainsKey(user_id))
		{
			// Expired entries are removed only when queried, and the smaller table is saved back.
			if ((int)_hide_users[user_id] > Config.scene.server_time)
			{
				return true;
			}

			_hide_users.Remove(user_id);
			SettingsManager.chat_hide_data = _hide_users.toJson();
		}
		return false;
	}

	public void hide_user(string user_id)
	{
		add_to_hide(user_id);
		Config.gui_manager.chat_panel.update_chat();
	}

	private void add_to_hide(string user_id)
	{
		// Hides the user for 3600 seconds of server time; a repeat call restarts the hour.
		_hide_users[user_id] = Config.scene.server_time + 60 * 60;
		SettingsManager.chat_hide_data = _hide_users.toJson();
	}

	//////////////////// DONATE ////////////////////
	public void donate_item(int post_id, int item_id, int level, int size)
	{
		Hashtable data = new Hashtable();
		data.Add("cmd", "donate_item");
		data.Add("size", size);
		data.Add("level", level);
		data.Add("post_id", post_id);
		data.Add("item_id", item_id);

		// Queued first; if another donation is still waiting for its event, this one waits behind
		// it.
		_donate_queue.Add(data);
		process_next_donate_cmd();
	}

	public void check_my_donate_event(Hashtable ev)
	{
		if (_current_donate_cmd == null)
		{
			return;
		}

		// Matches the pending post and our own user id, so other users' donations to the same post
		// don't release the queue.
		if (_current_donate_cmd["post_id"].ToString() == ev["post_id"].ToString() && ev["user_id"].ToString() == Config.app_user.user_id)
		{
			int item_id = int.Parse(ev["item_id"].ToString());

			int post_id = int.Parse(ev["post_id"].ToString());
			ChatLine line = Config.gui_manager.chat_panel.get_line_by_post_id(post_id);
			// When the post's line is found, a donate_unit request to the post's author follows,
			// and donate_complete runs on its reply; otherwise the queue advances at once.
			if (line)
			{
				Config.request_queue.add_queued_command("donate_unit", new Hashtable(){
		            { "item_id", item_id },
		            { "second_user_id", line.user_id},
		            { "level", UpgradesManager.get_unit_level(Shoppables.get_by_id(item_id)) }
				}, donate_complete);
			}else{
				donate_complete();
			}
		}
	}

	private void donate_complete()
	{
		_current_donate_cmd = null;

		process_next_donate_cmd();
	}

	private void process_next_donate_cmd()
	{
		if (_current_donate_cmd == null && _donate_queue.Count > 0)
		{
			_current_donate_cmd = _donate_queue[0];
			_donate_queue.RemoveAt(0);

			// The unboxing casts need int values, which donate_item stores.
			int post_id = (int)_current_donate_cmd["post_id"];
			int item_id = (int)_current_donate_cmd["item_id"];

			if (can_donate(post_id, item_id))
			{
				write_to_socket(_current_donate_cmd.toJson());
			}else{
				_current_donate_cmd = null;
				// A command that fails the check is dropped, and the method recurses to the next
				// queued one.
				process_next_donate_cmd();
			}
		}
	}

	private bool can_donate(int post_id, int item_id)
	{
		if (!Config.gui_manager.chat_panel.can_donate_item(post_id, Shoppables.get_by_id(item_id)))
		{
			return false;
		}

		// The player must hold at least one item of that id.
		if (ItemsManager.count_by_id(item_id) <= 0)
		{
			return false;
		}

		return true;
	}
	//////////////////// /DONATE ////////////////////

	private void process_clan_post(Hashtable data)
	{
		string type = data.ContainsKey("type") && data["type"] != null ? data["type"].ToString() : string.Empty;
		if (type != "clan_action")
		{
			return;
		}

		var info = data.ContainsKey("text") && data["text"] != null ? MiniJsonExtensions.hashtableFromJson(data["text"].ToString()) : null;
		if (info == null)
		{
			return;
		}

		string sub_type = info.ContainsKey("type") && info["type"] != null ? info["type"].ToString() : string.Empty;
		string user_id = string.Empty;
		// For leave_clan the user is the post's author; for kick it is the kicked id from the
		// action payload; for other sub types user_id stays empty.
		if (sub_type == "leave_clan")
		{
			user_id = data["user_id"].ToString();
		}
		if (sub_type == "kick" && info.ContainsKey("kicked_user_id"))
		{
			user_id = info["kicked_user_id"].ToString();
		}

		if (!string.IsNullOrEmpty(sub_type))
		{
			foreach (var chat_line in Config.gui_manager.chat_panel.AllClanChatLines)
			{
				if (chat_line.is_help && chat_line.user_id == user_id)
				{
					// Refreshes the help button on that user's help requests in clan chat.
					chat_line.check_help_btn(true);
				}
			}
		}
	}
}
