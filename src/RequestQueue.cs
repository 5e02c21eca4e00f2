/*
 * Queues game commands and sends them to a server one at a time from an endless coroutine. A
 * command is applied locally when TurboProcessor has a public process_local_<command> method,
 * found by reflection, that returns a response. That command then waits in turbo_commands with no
 * network traffic. Any other command is posted over HTTP, and prepare_command puts every pending
 * local command into that same form as turbo[i][...] fields. A flush command is queued when the
 * batch passes MAX_TURBO_COMMANDS or the queue sits idle for SYNC_INTERVAL seconds. Subclasses
 * hook in through the virtual methods.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Net;

public class RequestQueue: MonoBehaviour
{
	/// <summary>
	/// Extra seconds waited after each HTTP request finishes and before its result is handled; zero
	/// or less skips the wait.
	/// </summary>
	public float debug_delay;
	/// <summary>
	/// Seconds since the last request or flush after which www_thread calls flush.
	/// </summary>
	private const float SYNC_INTERVAL = 5.0f;
	/// <summary>
	/// Once the batch holds more than this many locally applied commands, flush is called; with 10
	/// the eleventh triggers it.
	/// </summary>
	private const int MAX_TURBO_COMMANDS = 10;
	/// <summary>
	/// Total HTTP attempts per command, not extra retries: with 2, one failure is retried once
	/// before the connection counts as lost.
	/// </summary>
	private const int RETRY_COUNT = 2;

	private string _server_url = string.Empty;

	/// <summary>
	/// Set by disable; while true the add_urgent_command, add_queued_command and
	/// add_stackable_command methods drop new commands.
	/// </summary>
	private bool _disabled = false;

    /// <summary>
    /// Counters reset in OnEnable; commands_sended also counts batched commands shipped inside a
    /// request and those merged away by stacking.
    /// </summary>
    int commands_added;
    int commands_sended;
    int commands_skiped;

    private List<RequestData> request_queue = new List<RequestData>();
    private List<RequestData> turbo_commands = new List<RequestData>();

    RequestData _no_money_command = null;
    /// <summary>
    /// The command being handled by process_next_command; it stays set after the reply so its
    /// on_complete can run, and becomes null when the queue is empty.
    /// </summary>
    RequestData _current_request = null;
    /// <summary>
    /// Real time of the last request attempt or flush, read through last_request_time to decide
    /// when an idle sync is due.
    /// </summary>
    float _last_request_time = 0.0f;

    /// <summary>
    /// Types searched by reflection for process_local_&lt;command&gt; and stack_&lt;command&gt;
    /// methods.
    /// </summary>
    Type _turbo_type = typeof(TurboProcessor);
    Type _stack_type = typeof(StackProcessor);

	public RequestQueue()
	{
        // Installs a process-wide certificate check used by every HTTPS connection through
        // ServicePointManager, each time an instance is constructed.
        ServicePointManager.ServerCertificateValidationCallback = Validator;
	}


    public void OnEnable()
    {
		commands_added = 0;
		commands_sended = 0;
		commands_skiped = 0;
		// Registers this instance globally before starting the loop that works through the queue.
		Config.request_queue = this;
        StartCoroutine(www_thread());
    }

	private IEnumerator www_thread()
	{
		while(true)
		{
			// Handles one queue step per pass; an empty queue yields one frame, so the idle check
			// runs every frame. flush resets the timer even when it queues nothing, so with
			// nothing batched it is called once every SYNC_INTERVAL seconds.
			yield return StartCoroutine(process_next_command());
			if(last_request_time > SYNC_INTERVAL)
			{
				flush();
			}
		}
	}
	
	public string server_url
	{
		get
		{
			// A server is picked at random from SharedConfig.servers on first read and kept;
			// assigning null or empty through the setter makes the next read pick again.
			if(string.IsNullOrEmpty(_server_url))
			{
				_server_url = SharedConfig.servers[UnityEngine.Random.Range(0, SharedConfig.servers.Length)];
				RtsDebug.Log("[WWW] Selected server " + _server_url);
			}
			return _server_url;
		}

		set
		{
			_server_url = value;
		}
	}
	
    public static bool Validator(
    object sender,
    System.Security.Cryptography.X509Certificates.X509Certificate certificate,
    System.Security.Cryptography.X509Certificates.X509Chain chain,
    System.Net.Security.SslPolicyErrors policyErrors)
    {
		// Rejects the certificate on any policy error, such as a name mismatch or an untrusted
		// chain, and accepts it otherwise.
		if(policyErrors != System.Net.Security.SslPolicyErrors.None)
		{
			return false;
		}
		Debug.Log("Validation successful!");
        return true;
    }

	protected IHTTPRequest create_request()
	{
		return new RtsWWW();
	}

	/// <summary>
	/// Sends a command outside the queue, with no retries and no response handling. It still goes
	/// through prepare_command, so any pending local commands ride along and leave the batch.
	/// </summary>
	public void agony_request(string command, Hashtable data = null)
	{
		RequestData request = new RequestData(command, data);
		WWWForm wwwdata = prepare_command(request);

		StartCoroutine(process_user_logs(server_url, wwwdata));
	}

	private IEnumerator process_user_logs(string server_url, WWWForm wwwdata)
	{
		IHTTPRequest request = create_request();
		request.connect(server_url, wwwdata);

		while(!request.isDone)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Handles the head of the queue once. A command with a local handler that returns a response
	/// joins the batch, and the server is not contacted. Otherwise the command is posted with the
	/// batch attached, and the signed reply is checked and passed to on_response.
	/// </summary>
	private IEnumerator process_next_command()
	{
		if(request_queue.Count > 0)
		{
			_current_request = request_queue[0];

			MethodInfo mi = _turbo_type.GetMethod("process_local_" + _current_request.command);
			
			if(mi != null)
			{
				// Extra fields (the seed, in RtsRequestQueue) are added before prepare_turbo_cmd
				// and the local handler read the command.
				add_additional_turbo_request_data(_current_request.data);
				Hashtable turbo_hash = get_turbo_hash();

				TurboProcessor.prepare_turbo_cmd(turbo_hash, _current_request);
				Hashtable response = null;
				
				if(!_current_request.invalid)
				{
					// is_in_turbo hides this command from get_command_count and with_commands
					// while its local handler runs.
					_current_request.is_in_turbo = true;
					response = (Hashtable)mi.Invoke(_turbo_type, new object[] {turbo_hash, _current_request});
					_current_request.is_in_turbo = false;
				}
				
				// A null response means the local handler did not apply the command. A still-valid
				// command then falls through to a normal server request, and one marked invalid is
				// dropped.
				if(response != null)
				{
					request_queue.Remove(_current_request);
					// The scene's server time is stored and later sent as turbo[i][tm], recording
					// when the command was applied locally.
					_current_request.execute_time = Config.scene.server_time;
					if(!_current_request.invalid)
					{
                        turbo_commands.Add(_current_request);
					}
					else
					{
						commands_skiped ++;
					}
					
					on_turbo_response(response);
					
					if(_current_request.on_complete != null)
					{
						_current_request.on_complete();
					}
					
					if(turbo_commands.Count > MAX_TURBO_COMMANDS)
					{
						flush();
					}
					
					yield break;
				}
				else
				{
					if(_current_request.invalid)
					{
                        commands_skiped ++;
                        request_queue.Remove(_current_request);
						yield break;
					}
				}
			}

            // A flush with an empty batch is dropped rather than sent.
            if (_current_request.command == "flush" && turbo_commands.Count == 0)
            {
                RtsDebug.Log("[WWW] Flush Nothing to flush");
                request_queue.Remove(_current_request);
                commands_skiped ++;
                yield break;
            }

			// Building the form empties turbo_commands, so from here the batch belongs to this
			// request.
			WWWForm data = prepare_command(_current_request);
			
			RtsDebug.Log("[WWW] Executing " + server_url + "/?cmd=" + _current_request.command);
			IHTTPRequest request = create_request();
			
			on_load_start();

            // The same request object and form are reused for the retry; _last_request_time
            // restarts on each attempt, so the logged duration covers only the last one.
            for (int i = 0; i < RETRY_COUNT; i ++)
            {
                _last_request_time = Time.realtimeSinceStartup;
                request.connect(server_url, data);
			
                while(!request.isDone)
                {
                    yield return null;
                }

                if (!string.IsNullOrEmpty(request.error))
                {
                    RtsDebug.Log("[WWW] Error " + request.error);
                    RtsDebug.Log("[WWW] Retry ( " + (i + 1) + " of " + RETRY_COUNT + ")");
                }
                else
                {
                    break;
                }
            }

			if(debug_delay > 0)
			{
				yield return new WaitForSeconds(debug_delay);
			}
			
			// When every attempt failed, the command is removed, on_connection_lost runs and
			// on_load_end is skipped.
			if(!string.IsNullOrEmpty(request.error))
			{
				request_queue.Remove(_current_request);
				on_connection_lost();
				yield break;
			}
			else
			{
				on_load_end();
			}
			
			RtsDebug.Log("[WWW] Done " + last_request_time.ToString("0.00") + " sec");
			request_queue.Remove(_current_request);
			commands_sended ++;
			process_next_command();
			
			// A reply without a matching signature is handled the same as a lost connection.
			string json_response = check_hash_and_get_response(request.text);
			
			if(string.IsNullOrEmpty(json_response))
			{
				on_connection_lost();
				yield break;
			}

			on_response(json_response);

			// on_complete runs only after on_response has loaded the server's state.
			if(_current_request != null && _current_request.on_complete != null)
			{
				_current_request.on_complete();
			}

			print_stat();
		}
		else
		{
			_current_request = null;
			yield return 0;
		}
	}

	/// <summary>
	/// Measured in real time, so Time.timeScale does not stretch or freeze the idle interval.
	/// </summary>
	public float last_request_time
	{
		get
		{
            return Time.realtimeSinceStartup - _last_request_time;
		}
	}

	public void print_stat()
	{
	}

	/// <summary>
	/// Expects a hex MD5 digest followed directly by a JSON object. The text before the first '{'
	/// is the digest, and it must equal the MD5 of the JSON followed by a fixed salt. For
	/// &lt;digest&gt;{...} the part from '{' on is returned only on a match; an empty string
	/// signals failure.
	/// </summary>
	virtual protected string check_hash_and_get_response(string resp)
	{
        Debug.Log(resp);
		int index = resp.IndexOf('{');
		if (index < 0)
		{
            RtsDebug.LogWarning("Response is empty!");
			return string.Empty;
		}

		string real_hash = resp.Substring(0, index);
		resp = resp.Substring(index);

		if (real_hash != compute_MD5(resp + "RESPONSE_SALT_PLACEHOLDER"))
		{
			return string.Empty;
		}
        
		return resp;
	}

	/// <summary>
	/// Base state handed to local handlers; empty here and the scene's JSON data in
	/// RtsRequestQueue.
	/// </summary>
	virtual protected Hashtable get_turbo_hash()
	{
		return new Hashtable();
	}
	
	/// <summary>
	/// Hooks run around each HTTP request and on its outcome; all are no-ops here.
	/// </summary>
	virtual protected void on_load_start()
	{
		
	}
	
	virtual protected void on_load_end()
	{
		
	}

	virtual protected void on_turbo_response(Hashtable response)
	{
		
	}
	
	virtual protected void on_response(string response)
	{
		
	}

	virtual protected void on_connection_lost()
	{
		
	}
	
	/// <summary>
	/// Runs after the command fields are merged and before signing, so anything added here is
	/// covered by sig.
	/// </summary>
	virtual protected void add_additional_request_data(Hashtable data)
	{
		data["auth_key"] = "local";
	}
	
	virtual protected void add_additional_turbo_request_data(Hashtable data)
	{
		
	}
	
	/// <summary>
	/// Counts queued commands with this name, skipping any inside its local handler; flush uses it
	/// to avoid queueing a second flush.
	/// </summary>
	public int get_command_count(string command)
	{
		int ret = 0;
		foreach(RequestData request in request_queue)
		{
			if(!request.is_in_turbo)
			{
				if(request.command == command)
				{
					ret ++;
				}
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// func must not add or remove queue entries, because the foreach would then throw.
	/// </summary>
	public void with_commands(string command, CommandDelegate func)
	{
		foreach(RequestData request in request_queue)
		{
			if(!request.is_in_turbo)
			{
				if(request.command == command)
				{
					func(request);
				}
			}
		}
	}
	
	public void clear_queue()
	{
		request_queue.Clear();
		turbo_commands.Clear();
	}

	/// <summary>
	/// Inserts at the head so it is handled next; while disconnected only login is accepted, and
	/// nothing is accepted after disable.
	/// </summary>
	public void add_urgent_command(string command, Hashtable data = null, SimpleDelegate on_complete = null)
	{
		if((!connected && command != "login") || _disabled)
		{
			return;
		}

		commands_added ++;
		if(data == null)
		{
			data = new Hashtable();
		}
		request_queue.Insert(0, new RequestData(command, data, on_complete, null));
	}

	public void add_queued_command(string command, Hashtable data = null, SimpleDelegate on_complete = null, CommandDelegate on_skip = null)
	{
		if(data == null)
		{
			data = new Hashtable();
		}
		
        add_queued_command(new RequestData(command, data, on_complete, on_skip));
	}

	/// <summary>
	/// Resets invalid to false, so a RequestData passed in again is treated as fresh.
	/// </summary>
	public void add_queued_command(RequestData request)
	{
		if((!connected && request.command != "login") || _disabled)
		{
			return;
		}
		
		commands_added ++;
		
		request.invalid = false;
		request_queue.Add(request);
	}

	/// <summary>
	/// Marks the command stackable, so stack_requests may merge it with later batched commands of
	/// the same name.
	/// </summary>
	public void add_stackable_command(string command, Hashtable data = null)
	{
		if((!connected && command != "login") || _disabled)
		{
			return;
		}

		commands_added ++;
		if(data == null)
		{
			data = new Hashtable();
		}
		
		RequestData req = new RequestData(command, data);
		req.stackable = true;
		request_queue.Add(req);
	}
	
	virtual protected bool connected
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Queues a flush only when forced, or when local commands are pending and no flush is queued
	/// yet; the idle timer resets in every case.
	/// </summary>
	public void flush(bool force = false)
	{
		if(force || (turbo_commands.Count > 0 && get_command_count("flush") == 0))
		{
            add_queued_command("flush");
		}

        _last_request_time = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// For each stackable batched command with a stack_&lt;command&gt; method, the method is called
	/// with every later stackable command of the same name. A later command it marks invalid is
	/// removed and counted as sent. With three such commands at 0, 1 and 2, stack(0,1) runs first;
	/// if 1 is invalidated, the former 2 then stacks into 0.
	/// </summary>
	private void stack_requests()
	{
		for(int i = 0; i < turbo_commands.Count; i ++)
		{
			if(turbo_commands[i].stackable)
			{
				MethodInfo mi = _stack_type.GetMethod("stack_" + turbo_commands[i].command);
				
				if(mi == null)
				{
					continue;
				}
				
				for(int j = i + 1; j < turbo_commands.Count; j ++)
				{
					if(turbo_commands[j].stackable && turbo_commands[i].command == turbo_commands[j].command)
					{
						mi.Invoke(_stack_type, new object[] {turbo_commands[i], turbo_commands[j]});
						
						if(turbo_commands[j].invalid)
						{
							turbo_commands.RemoveAt(j);
							commands_sended ++;
							j--;
						}
					}
				}
			}
		}
	}
    
	/// <summary>
	/// Builds the POST form. Each batched command becomes turbo[i][command], turbo[i][tm] and
	/// turbo[i][key] fields, then the current command's own data and name are added at top level. A
	/// batch of two gives turbo[0][...] and turbo[1][...] alongside command. Every caller ships the
	/// batch, since it is cleared here.
	/// </summary>
	private WWWForm prepare_command(RequestData req)
	{
		stack_requests();

		Hashtable hash = new Hashtable();

		for(int i = 0; i < turbo_commands.Count; i++)
		{
			string command_part = "turbo[" + i + "]";
			hash[command_part + "[command]"] = turbo_commands[i].command;
			hash[command_part + "[tm]"] = turbo_commands[i].execute_time;
			foreach(DictionaryEntry what in turbo_commands[i].data)
	        {
				hash[command_part + "[" + what.Key.ToString() + "]"] = what.Value.ToString();
	        }
			commands_sended ++;
		}
		turbo_commands.Clear();

        if (req.data != null)
        {
            foreach (DictionaryEntry entry in req.data)
            {
                // Top-level values keep their types at this point; byte arrays later become binary
                // uploads and everything else is converted with ToString.
                hash[entry.Key] = entry.Value;
            }
        }

		hash["command"] = req.command;
		
		add_additional_request_data(hash);

		// A sig already in the data is kept; otherwise the fields are signed.
		if(hash["sig"] == null)
		{
			hash["sig"] = calculate_hash(hash);
		}
		
        WWWForm form = new WWWForm();
        foreach (DictionaryEntry entry in hash)
        {
			if(entry.Value is byte[])
			{
				// The key is used as both the field name and the file name of the upload.
				form.AddBinaryData(entry.Key.ToString(), entry.Value as byte[], entry.Key.ToString());
			}
			else
			{
            	form.AddField(entry.Key.ToString(), entry.Value.ToString());
			}
        }
		
		return form;
	}


    string encode_to_64(string to_encode)
    {
        // ASCII encoding replaces any non-ASCII character with '?' before the Base64 step.
        byte[] encoded_bytes = System.Text.Encoding.ASCII.GetBytes(to_encode);
        string returnValue = System.Convert.ToBase64String(encoded_bytes);
        return returnValue;
    }

    /// <summary>
    /// Returns the 32-character lowercase hex MD5 of the UTF-8 bytes, the format both signatures
    /// compare against.
    /// </summary>
    private string compute_MD5(string to_hash)
    {
        byte[] hashBytes = Encoding.UTF8.GetBytes(to_hash);
        byte[] finalMD5Bytes = MD5.Create().ComputeHash(hashBytes);
          
        return BitConverter.ToString(finalMD5Bytes).Replace("-", string.Empty).ToLower();
    }
	
    /// <summary>
    /// Sorts all fields by ordinal key and skips the binary field. It then joins key=value pairs
    /// with no separator and hashes a fixed salt followed by that text. Fields b=2 and a=1 give
    /// a=1b=2.
    /// </summary>
    private string calculate_hash(Hashtable data)
    {
        SortedDictionary<string, string> dict = new SortedDictionary<string, string>(StringComparer.Ordinal);
        foreach (DictionaryEntry entry in data)
        {
            dict.Add(entry.Key.ToString(), entry.Value.ToString());
        }

        string req_string = string.Empty;
        foreach (KeyValuePair<string, string> entry in dict)
        {
			if(entry.Key == "binary")
			{
				continue;
			}
			
            req_string += entry.Key;
            req_string += "=";
            req_string += entry.Value;
        }

        return compute_MD5("REQUEST_SALT_PLACEHOLDER" + req_string);
    }

    static string EscapeUnicode(string input)
    {
        StringBuilder sb = new StringBuilder(input.Length);

        foreach (char ch in input)
        {
            if (ch <= 0x7f)
                sb.Append(ch);
            else
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "\\u{0:x4}", (int)ch);
        }

        return sb.ToString();
    }
	
	/// <summary>
	/// Turns the component off and discards all queued and batched commands; _disabled then blocks
	/// new ones.
	/// </summary>
	public void disable()
	{
		enabled = false;
		_current_request = null;
		request_queue.Clear();
		turbo_commands.Clear();
		_disabled = true;
	}
}
