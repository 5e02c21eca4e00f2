using System.Collections;

/// <summary>
/// A server command waiting in the RequestQueue: its name, its parameters, and the callbacks for
/// completion and for being skipped. A skipped (invalid) command is not sent to the server.
/// </summary>
public class RequestData
{
    public string command;
    public Hashtable data;
    public SimpleDelegate on_complete;
    public CommandDelegate on_skip;
    public bool invalid;
    public bool stackable;
    public bool is_in_turbo;
    public int execute_time;

    public RequestData(string command, Hashtable data, SimpleDelegate on_complete = null, CommandDelegate on_skip = null)
    {
        this.command = command;
        this.data = data ?? new Hashtable();
        this.on_complete = on_complete;
        this.on_skip = on_skip;
    }

    /// <summary>Marks the command invalid (it is dropped, not sent) and tells its skip handler.</summary>
    public void skip()
    {
        if (invalid)
            return;
        invalid = true;
        if (on_skip != null)
            on_skip(this);
    }
}
