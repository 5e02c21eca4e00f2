/*
 * Records replayable objects into a gzip-compressed binary replay and plays such replays back.
 * Recording runs start_record, then register_object_replay for each object, then get_replay, which
 * ends the recording and packs a header (version, two names, two colors) followed by each
 * ReplayObject's data. Playback runs load_replay, whose coroutine downloads the file into
 * _current_responce; parse_response unzips it into _current_replay, and read_binary rebuilds and
 * starts the objects. reload_current_replay plays the kept bytes again. Bad downloads, data or
 * versions open a dialog that returns home.
 */
using UnityEngine;

using System;
using System.IO;
using System.Collections;
using Ionic.Zlib;

public class ReplayManager  : MonoSingleton<ReplayManager>
{
    public const sbyte EV_SPAWN_BULLET = ReplayEvent.TYPE_SPAWN_BULLET;
    public enum EventTypes { DIE = ReplayEvent.TYPE_DESTROY }
    public string current_replay_filename;

    float _start_record_time = 0.0f;

    float _end_record_time = 0.0f;

    int _next_record_object_id = 0;
    Hashtable _record_objects;

    byte[] _current_replay;
    byte[] _current_responce;

    bool _recording = false;

    public void start_record()
    {
        _start_record_time = Time.time;
        _next_record_object_id = 0;
        _recording = true;
        _record_objects = new Hashtable();
        Config.field.update_recordable_objects();
    }

    public bool recording
    {
        get { return _recording; }
    }
 
    public void register_object_replay(IReplayable obj)
    {
        if (!SharedConfig.replays)
            return;

        if (!_recording)
            return;

        ReplayObject replay = obj.start_record();

        if (replay == null)
            return;
        
        // Ids start at 1 after each start_record and rise by one per accepted object; an object
        // whose start_record returns null uses no id.
        _next_record_object_id ++;
        replay.object_id = _next_record_object_id;

        _record_objects[_next_record_object_id] = replay;
    }

    public float get_current_time()
    {
		return Time.time - _start_record_time;
    }

    public byte[] get_replay()
    {
        if (!SharedConfig.replays)
            return null;

        if (!_recording)
            return null;

        // Recording ends here even when the result below turns out too short.
        _recording = false;

        MemoryStream stream = new MemoryStream();
        BinaryWriter binary_writer = new BinaryWriter(stream);

        //system
        binary_writer.Write(SharedConfig.replay_version);
        binary_writer.Write(Config.app_user.name);
        binary_writer.Write(Config.current_user.name);
        // Colors are written app user first, then current user; read_binary reads them back in
        // this order as user and opponent.
        binary_writer.Write((int)Config.app_user.color);
        binary_writer.Write((int)Config.current_user.color);
        
        //actual data
        binary_writer.Write(_record_objects.Values.Count);
        float max_time = 0.0f;
        foreach (ReplayObject replay in _record_objects.Values)
        {
            replay.write_binary(binary_writer);
            max_time = Mathf.Max(max_time, replay.max_time);
        }

        // A replay whose longest object track is under one second yields null.
        if (max_time < 1.0f)
            return null;

        byte[] result = this.Zip(stream);
        binary_writer.Close();
        return result;
    }
    
    public void reload_current_replay()
    {
        if (_current_replay != null)
            read_binary(_current_replay);
    }

    public void load_replay(string filename)
    {
        current_replay_filename = filename;
        Config.scene.load_screen.close();
        StartCoroutine(load_network_replay(filename));
    }

    public void load_replay(AttackListItemBase attack_log_item)
    {
        load_replay(attack_log_item.ReplayFilename);
    }

    System.Collections.IEnumerator load_network_replay(string filename)
    {
        yield return new WaitForSeconds(1f);
        string url = null;
        // A full http or https address is used as given; a bare name such as abc becomes
        // replay_url followed by abc.rpl.
        if (filename.StartsWith("http://") || filename.StartsWith("https://"))
        {
            url = filename;
        }
        else
        {
            url = SharedConfig.replay_url + filename + ".rpl";
        }
        Debug.Log(url);
        WWW r = new WWW(url);
        while (!r.isDone)
        {
            yield return new WaitForSeconds(0.05f);
        }

        if (!string.IsNullOrEmpty(r.error))
        {
            bad_replay();
            Debug.Log(r.error);
            r.Dispose();
            yield break;
        }

        _current_responce = r.bytes;
        r.Dispose();

        // Decompression and parsing happen in parse_response, where any exception is caught and
        // turned into the error dialog.
        Invoke("parse_response", 0.0f);
        yield return 0;
    }

    void parse_response()
    {
        try
        {
            _current_replay = UnZip(_current_responce);
            reload_current_replay();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            bad_replay();
            // Clearing the bytes makes reload_current_replay do nothing until a valid replay is
            // loaded.
            _current_replay = null;
        }
    }

    void bad_replay()
    {
        Hashtable args = new Hashtable();
        args.Add("title", LanguageManager.get_key("replay_version_error_title"));
        args.Add("text", LanguageManager.get_key("replay_version_error_text"));
        args.Add("on_ok", new SimpleDelegate(return_home));
        args.Add("no_close", true);
        AlertDialog.show_dialog(args);
    }

    public int seconds_left
    {
        // Rounded up, so 12.3 seconds before the end shows 13.
        get { return Mathf.CeilToInt(_end_record_time - Time.time); }
    }

    void read_binary(byte[] data)
    {
        Config.mode = StageMode.MODE_REPLAY;
        
        // The field and destruction state are cleared before the version is checked, so a
        // mismatched file leaves an empty field behind the dialog.
        Config.field.clear_field();
        DestructionManager.reset();

        // Resetting the start makes get_current_time count from the start of playback.
        _start_record_time = Time.time;

        Stream stream = new MemoryStream(data);
        BinaryReader binary_reader = new BinaryReader(stream);
        //system
        int version = binary_reader.ReadInt32();

        if (version != SharedConfig.replay_version)
        {
            bad_replay();
            return;
        }

        // Names are read only to advance the reader past them.
        binary_reader.ReadString();//user_name
        binary_reader.ReadString();//opponent_name
        int user_color = binary_reader.ReadInt32();
        int opponent_color = binary_reader.ReadInt32();
        
        MaterialsManager.apply_player_color(1, opponent_color);
        MaterialsManager.apply_player_color(0, user_color);
        //actual data
        int replays_count = binary_reader.ReadInt32();
        float max_time = 0.0f;
        while (replays_count > 0)
        {
            --replays_count;
            // Each record gets its own GameObject under the shared objects parent and starts
            // playing as soon as it has read its data.
            GameObject replay_object = new GameObject("ReplayObject");
            ParentManager.set_objects_parent(replay_object.transform);
            ReplayObject replay = replay_object.AddComponent<ReplayObject>();
            replay.read_binary(binary_reader);
            replay.play();
            max_time = Mathf.Max(max_time, replay.max_time);
        }

        // seconds_left counts down to the end of the longest object track.
        _end_record_time = Time.time + max_time;

        Config.mode = StageMode.MODE_REPLAY;

        Config.gui_manager.replay_panel.on_replay_start();
        Config.scene.load_screen.open();
    }

    void return_home()
    {
        Config.scene.return_home();
    }

    #region compression

    private byte[] Zip(Stream input)
    {
        MemoryStream output = new MemoryStream();
        input.Seek(0, SeekOrigin.Begin);
        // output is read after the using block, so the gzip stream has written its final data when
        // disposed.
        using (GZipStream stream = new GZipStream(output, CompressionMode.Compress))
        {
            byte[] b = new byte[input.Length];
            input.Position = 0;
            input.Read(b, 0, (int)input.Length);
            stream.Write(b, 0, b.Length);
        }
        return output.ToArray();
    }

    private byte[] UnZip(Stream output)
    {
        MemoryStream ms = new MemoryStream();
        output.Seek(0, SeekOrigin.Begin);
        using (GZipStream stream = new GZipStream(output, CompressionMode.Decompress))
        {
            // Decompressed data is copied in 1024-byte chunks until Read returns zero, so any
            // output size fits.
            byte[] b = new byte[1024];
            int count = 0;
            while ((count = stream.Read(b, 0, b.Length)) > 0)
            {
                ms.Write(b, 0, count);
            }
        }
        return ms.ToArray();
    }


    private byte[] UnZip(byte[] data)
    {
        MemoryStream iput = new MemoryStream(data);
        return this.UnZip(iput);
    }

    #endregion compression
}
