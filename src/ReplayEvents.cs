/*
 * Records a field object's movement and events as a timeline of time-stamped frames, writes it to
 * a binary stream and plays it back. While not playing, ReplayObject samples its transform every
 * 1/FPS seconds of ReplayManager time into ReplayFrames. Each frame holds ReplayEvents made of a
 * type code and one typed payload, and events queued by add_event join the next frame. The
 * write_binary methods nest the object header, its frames and their events, and the read_binary
 * methods read them back in the same order. After play(), FixedUpdate takes frames as the replay
 * clock passes them, builds the object from the first one, feeds the later ones to its IReplayable
 * and eases motion toward upcoming frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Type codes are written as single signed bytes, so changing a value makes stored binary data
/// decode as a different type; the value 8 is not used.
/// </summary>
public class ReplayEvent {
    public const sbyte TYPE_POSITION        = 1;
    public const sbyte TYPE_SCALE           = 2;
    public const sbyte TYPE_ROTATION        = 3;
    public const sbyte TYPE_DESTROY         = 4;
    public const sbyte TYPE_ANIMATION       = 5;
    public const sbyte TYPE_CUSTOM          = 6;
    public const sbyte TYPE_ATTACK_SOUND    = 7;
    public const sbyte TYPE_DEPLOY_SOUND    = 9;
    public const sbyte TYPE_SPAWN_BULLET    = 10;
    public const sbyte TYPE_FLOAT_TEXT      = 11;
    public const sbyte TYPE_HP_CHANGE       = 12;
    public const sbyte TYPE_TELEPORT        = 13;
    public const sbyte TYPE_DEPLOY          = 14;
    public const sbyte TYPE_INIT            = 15;
    public const sbyte TYPE_USE_SKILL       = 16;
    // Names the object classes use for the same event types.
    public const sbyte EVENT_ANIMATION = TYPE_ANIMATION, EVENT_DESTROY = TYPE_DESTROY, EVENT_EFFECT = TYPE_TELEPORT, TYPE_HP_EVENT = TYPE_HP_CHANGE, TYPE_DAMAGE_EVENT = TYPE_FLOAT_TEXT, TYPE_DEPLOY_EFFECT = TYPE_DEPLOY, TYPE_INSTALL_INFO = TYPE_INIT;
    public static class ReplayEventType { public const sbyte USE_SKILL = TYPE_USE_SKILL; }
    public static class Types { public const sbyte FloatText = TYPE_FLOAT_TEXT; }

    public sbyte type;

    /// <summary>
    /// Only the payload field that matches type is filled and the rest keep their defaults;
    /// position, scale, bullet spawn and teleport all share value_v.
    /// </summary>
    public Vector3 value_v;
    public Quaternion value_q;
    public ReplayAnimationEvent value_anim;
    public FloatTextEvent value_ftext;
    public ReplayUseSkillEvent value_use_skill;
    public string value_s;
    public float value_f;

    /// <summary>
    /// value must be a boxed object of the exact payload type, for example a Vector3 for
    /// TYPE_TELEPORT or a float (not a double) for TYPE_HP_CHANGE, or the unboxing cast throws;
    /// types without a payload, such as TYPE_DESTROY or TYPE_DEPLOY, ignore value.
    /// </summary>
    public ReplayEvent(sbyte type, object value = null) {
        this.type = type;

        switch (type) {
            case TYPE_POSITION:
            case TYPE_SCALE:
            case TYPE_SPAWN_BULLET:
            case TYPE_TELEPORT:
                value_v = (Vector3) value;
                break;

            case TYPE_ROTATION:
                value_q = (Quaternion) value;
                break;

            case TYPE_ANIMATION:
                value_anim = (ReplayAnimationEvent) value;
                break;

            case TYPE_FLOAT_TEXT:
                value_ftext = (FloatTextEvent) value;
                break;

            case TYPE_USE_SKILL:
                value_use_skill = (ReplayUseSkillEvent) value;
                break;

            case TYPE_CUSTOM:
                value_s = (string) value;
                break;

            case TYPE_HP_CHANGE:
                value_f = (float) value;
                break;
        }
    }

    /// <summary>
    /// Used by read_binary, which fills type and the payload from the stream.
    /// </summary>
    public ReplayEvent() { }

    /// <summary>
    /// Writes the type byte and then the payload with BinaryWriter: 3 floats for a vector, 4 (x, y,
    /// z, w) for a rotation, sbyte plus float for an animation, length-prefixed string plus int32
    /// for float text, and int32 id, int32 count and 3 floats per target for a skill. A type
    /// without payload takes 1 byte and a position takes 1 + 12 = 13 bytes.
    /// </summary>
    public void write_binary(BinaryWriter writer) {
        writer.Write(type);
        if (type == TYPE_SCALE || type == TYPE_POSITION || type == TYPE_SPAWN_BULLET || type == TYPE_TELEPORT) {
            writer.Write(value_v.x);
            writer.Write(value_v.y);
            writer.Write(value_v.z);
        }
        if (type == TYPE_ROTATION) {
            writer.Write(value_q.x);
            writer.Write(value_q.y);
            writer.Write(value_q.z);
            writer.Write(value_q.w);
        }
        if (type == TYPE_ANIMATION) {
            writer.Write(value_anim.type);
            writer.Write(value_anim.rate);
        }
        if (type == TYPE_FLOAT_TEXT) {
            writer.Write(value_ftext.text);
            writer.Write(value_ftext.color);
        }
        if (type == TYPE_CUSTOM) {
            writer.Write(value_s);
        }
        if (type == TYPE_HP_CHANGE) {
            writer.Write(value_f);
        }
        if (type == TYPE_USE_SKILL) {
            writer.Write(value_use_skill.skill_id);
            writer.Write(value_use_skill.targets.Count);
            for (var c1 = 0; c1 < value_use_skill.targets.Count; c1++) {
                writer.Write(value_use_skill.targets[c1].x);
                writer.Write(value_use_skill.targets[c1].y);
                writer.Write(value_use_skill.targets[c1].z);
            }
        }
    }

    /// <summary>
    /// Reads the same fields in the same order as write_binary; a type code with no case here reads
    /// no payload, so the stream stays aligned only if the writer wrote none for it.
    /// </summary>
    public void read_binary(BinaryReader reader) {
        type = reader.ReadSByte();
        switch (type) {
            case TYPE_POSITION:
            case TYPE_SCALE:
            case TYPE_SPAWN_BULLET:
            case TYPE_TELEPORT:
                value_v = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                break;

            case TYPE_ROTATION:
                value_q = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                break;

            case TYPE_ANIMATION:
                value_anim = new ReplayAnimationEvent(reader.ReadSByte(), reader.ReadSingle());
                break;

            case TYPE_FLOAT_TEXT:
                value_ftext = new FloatTextEvent(reader.ReadString(), reader.ReadInt32());
                break;
            
            case TYPE_CUSTOM:
                value_s = reader.ReadString();
                break;

            case TYPE_HP_CHANGE:
                value_f = reader.ReadSingle();
                break;

            case TYPE_USE_SKILL:
                int skill_id = reader.ReadInt32();
                int targets_count = reader.ReadInt32();
                var targets = new List<Vector3>(targets_count);
                for (var c1 = 0; c1 < targets_count; c1++) {
                    targets.Add(new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
                }
                value_use_skill = new ReplayUseSkillEvent(skill_id, targets);
                break;
        }
    }
}

/// <summary>
/// rate defaults to 1 when only the animation type is given.
/// </summary>
public struct ReplayAnimationEvent {
    public const sbyte TYPE_WALK     = 1;
    public const sbyte TYPE_ATTACK   = 2;
    public const sbyte TYPE_IDLE     = 3;
    public const sbyte TYPE_DIE      = 4;
    public const sbyte TYPE_CAST     = 5;
    public const sbyte TYPE_DEPLOY   = 6;
    public const sbyte WALK = TYPE_WALK, ATTACK = TYPE_ATTACK, IDLE = TYPE_IDLE, DIE = TYPE_DIE, CAST = TYPE_CAST, DEPLOY = TYPE_DEPLOY;

    public sbyte type;
    public float rate;

    public ReplayAnimationEvent(sbyte type, float rate = 1f)  {
        this.type = type;
        this.rate = rate;
    }
}

public struct FloatTextEvent {
    public string text;
    public int color;

    public FloatTextEvent(string text, int color) {
        this.text = text;
        this.color = color;
    }
}

/// <summary>
/// targets is kept by reference, so later changes to the passed list show up in the event.
/// </summary>
public struct ReplayUseSkillEvent {
    public int skill_id;
    public List<Vector3> targets;

    public ReplayUseSkillEvent(int skill_id, List<Vector3> targets) {
        this.skill_id = skill_id;
        this.targets = targets;
    }
}

/// <summary>
/// time is on the ReplayManager clock, the same clock FixedUpdate compares it against during
/// playback.
/// </summary>
public class ReplayFrame {
    public float time;
    public List<ReplayEvent> events;

    public ReplayFrame() {
        events = new List<ReplayEvent>();
    }

    /// <summary>
    /// event_value follows the ReplayEvent constructor's rules for its type.
    /// </summary>
    public void add_event(sbyte event_type, object event_value = null) {
        events.Add(new ReplayEvent(event_type, event_value));
    }

    public void add_event(ReplayEvent ev) {
        events.Add(ev);
    }

    /// <summary>
    /// Layout: float time, int32 event count, then each event as ReplayEvent.write_binary writes
    /// it.
    /// </summary>
    public void write_binary(BinaryWriter writer) {
        writer.Write(time);
        writer.Write(events.Count);
        foreach (var e in events) {
            e.write_binary(writer);
        }
    }

    /// <summary>
    /// Replaces events with a new list; a count of zero leaves the frame empty.
    /// </summary>
    public void read_binary(BinaryReader reader) {
        time = reader.ReadSingle();
        int events_count = reader.ReadInt32();
        events = new List<ReplayEvent>(events_count);
        while (events_count > 0) {
            events_count--;
            var e = new ReplayEvent();
            e.read_binary(reader);
            events.Add(e);
        }
    }
    /// <summary>
    /// Events are played in the order they were added, so in a destroy frame TYPE_DESTROY comes
    /// before the queued events.
    /// </summary>
    public void apply_frame(IReplayable field_object) {
        for (var c1 = 0; c1 < events.Count; c1++) {
            field_object.play_event(events[c1]);
        }
    }
}

/// <summary>
/// One component serves both roles: it records while _playing is false and plays back once play()
/// has been called.
/// </summary>
public class ReplayObject : MonoBehaviour {
    #region Обязательно синхронизировать с ObjectTrackBehaviour и Evolve
    /// <summary>
    /// 10 samples a second gives a 0.1 s gap between recorded frames and a 0.2 s look-ahead in
    /// playback.
    /// </summary>
    public static float FPS = 10f;
    #endregion

    /// <summary>
    /// Replay time at which the next sample is due; it starts at 0, so the first FixedUpdate while
    /// recording samples at once.
    /// </summary>
    private float _timer;
    private bool _playing;

    private ReplayFrame _current_frame;

    public int object_id;
    public int player;
    public string class_name;
    public int level;
    public float max_time = 0f;
    private Transform[]         tracked_transforms;
    string[]                    transform_pathes;
    Vector3[]                   last_positions;
    Vector3[]                   last_scales;
    Quaternion[]                last_rotations;
    List<ReplayFrame>           timeline;
    private Transform _object;
    private IReplayable _field_object;

    /// <summary>
    /// Events queued by add_event until the next sampled frame or the destroy frame takes them.
    /// </summary>
    private List<ReplayEvent> _events_to_add;

    /// <summary>
    /// Playback easing targets: the next recorded position or rotation and the seconds left to
    /// reach it; a delta of 0 or less means no easing.
    /// </summary>
    private Vector3 _next_pos = Vector3.zero;
    private float _next_pos_delta;
    private Quaternion _next_rot = Quaternion.identity;
    private float _next_rot_delta;
         
    public ReplayObject() {
        _events_to_add = new List<ReplayEvent>();
    }

	/// <summary>
	/// Returns early when play() came first, so a timeline loaded by read_binary is kept; otherwise
	/// it starts a recording whose initial frame holds exactly one position and one rotation event,
	/// the shape create_object looks for.
	/// </summary>
	void Start () {
        if (_playing) return;
		timeline			= new List<ReplayFrame>();
		
		var initial_frame	= new ReplayFrame();
		initial_frame.time	= MonoSingleton<ReplayManager>.Instance.get_current_time();
		
		// Only this object's own transform is tracked, so every per-transform array has length 1.
		tracked_transforms	= new Transform[1] { gameObject.transform };
		last_positions		= new Vector3 	 [tracked_transforms.Length];
		last_scales			= new Vector3 	 [tracked_transforms.Length];
		last_rotations		= new Quaternion [tracked_transforms.Length];
		transform_pathes	= new string	 [tracked_transforms.Length];
		for (int i = 0; i < tracked_transforms.Length; i++) {
			string path = ComponentEtension.GetPath(tracked_transforms[i]);
			transform_pathes[i] = path;
			
			initial_frame.add_event(ReplayEvent.TYPE_POSITION, tracked_transforms[i].position);
			initial_frame.add_event(ReplayEvent.TYPE_ROTATION, tracked_transforms[i].rotation);
			
			last_positions	[i] = tracked_transforms[i].position;
			last_scales		[i] = tracked_transforms[i].localScale;
			last_rotations	[i] = tracked_transforms[i].rotation;
		}
		timeline.Add(initial_frame);
	}
	
    /// <summary>
    /// The Equals(null) check also catches an implementer that is a destroyed Unity object, which
    /// compares equal to null while the reference is still set.
    /// </summary>
    private bool object_not_null {
        get {
            return _field_object != null && !_field_object.Equals(null);
        }
    }

    void FixedUpdate() {
        if (_playing && object_not_null) {
            // Covers the fraction delta/_next_pos_delta of the remaining way, so the target is
            // reached linearly in the time left: with 0.2 s left and a 0.02 s step it moves 10%,
            // then 0.02/0.18 of what is still left, and so on.
            if (_next_pos_delta > 0f) {
                var delta = Mathf.Min(Time.deltaTime, _next_pos_delta);                
                _field_object.replay_position = Vector3.Lerp(_field_object.replay_position, _next_pos, delta / _next_pos_delta);
                _next_pos_delta -= Time.deltaTime;
            }
            if (_next_rot_delta > 0f) {
                var delta = Mathf.Min(Time.deltaTime, _next_rot_delta);
                _field_object.replay_rotation = Quaternion.Lerp(_field_object.replay_rotation, _next_rot, delta / _next_rot_delta);
                _next_rot_delta -= Time.deltaTime;
            }
        }
        var replay_time = MonoSingleton<ReplayManager>.Instance.get_current_time();
        if (_playing) {
            // At most the head frame is taken per physics step, even when several are already due.
            if (timeline.Count > 0 && replay_time >= timeline[0].time) {
                // Zeroing the position easing lets the frame's own position events take effect
                // without being blended over; the look-ahead below may set a new target.
                _next_pos_delta = 0f;
                _current_frame = timeline[0];
                timeline.RemoveAt(0);
                // The first due frame builds the object and is not applied; for a recording
                // started by Start, its position reaches the object through create_object.
                if (!_object) {
                    create_object(_current_frame);
                    return;
                }
                if (object_not_null) {
                    _current_frame.apply_frame(_field_object);
                }
            }
            // Among frames at most 2/FPS ahead, the first position and first rotation found become
            // the easing targets: at replay time 1.0, a position in a frame at 1.15 gives a target
            // with 0.15 s to reach it.
            for (var c1 = 0; c1 < timeline.Count; c1++) {
                if (timeline[c1].time > replay_time + 2f / FPS) break;
                var pos_found = false;
                var rot_found = false;
                for (var c2 = 0; c2 < timeline[c1].events.Count; c2++) {
                    if (!pos_found && timeline[c1].events[c2].type == ReplayEvent.TYPE_POSITION) {
                        _next_pos = timeline[c1].events[c2].value_v;
                        _next_pos_delta = timeline[c1].time - replay_time;
                        pos_found = true;
                    }
                    if (!rot_found && timeline[c1].events[c2].type == ReplayEvent.TYPE_ROTATION) {
                        _next_rot = timeline[c1].events[c2].value_q;
                        _next_rot_delta = timeline[c1].time - replay_time;
                        rot_found = true;
                    }
                }
                if (pos_found && rot_found) break;
            }
        }
        else {
            // Recording: the next sample is scheduled 1/FPS after the current time, not after the
            // previous due time.
            if (replay_time >= _timer) {
                track();
                _timer = replay_time + 1f/FPS;
            }
        }
    }

    /// <summary>
    /// A queued event is stored in the next sampled frame, so its recorded time can be up to 1/FPS
    /// later than the call.
    /// </summary>
    public void add_event(ReplayEvent ev) {
        _events_to_add.Add(ev);
    }

    /// <summary>
    /// Closes the recording with a frame at the current time; TYPE_DESTROY goes before any
    /// still-queued events, and max_time becomes that time.
    /// </summary>
    void on_destroy() {
        var destroy_frame	= new ReplayFrame();
        destroy_frame.time	= MonoSingleton<ReplayManager>.Instance.get_current_time();
        destroy_frame.add_event(ReplayEvent.TYPE_DESTROY);
        
        for (var c1 = 0; c1 < _events_to_add.Count; c1++) {
            destroy_frame.add_event(_events_to_add[c1]);
        }
        _events_to_add.Clear();
        timeline.Add(destroy_frame);
        max_time = destroy_frame.time;
    }

    /// <summary>
    /// Position and rotation are recorded only when they differ from the last recorded values, and
    /// Unity's == on Vector3 and Quaternion is approximate, so tiny drifts record nothing. A frame
    /// with no events is dropped, so stored frames are not evenly spaced.
    /// </summary>
    void track() {
        var frame = new ReplayFrame();
        
        frame.time = MonoSingleton<ReplayManager>.Instance.get_current_time();
        
        for (int i = 0; i < tracked_transforms.Length; i++) {
            if (last_positions[i] != tracked_transforms[i].position) {
                frame.add_event(ReplayEvent.TYPE_POSITION, tracked_transforms[i].position);
                last_positions[i] = tracked_transforms[i].position;
            }
            
            if (last_rotations[i] != tracked_transforms[i].rotation) {
                frame.add_event(ReplayEvent.TYPE_ROTATION, tracked_transforms[i].rotation);
                last_rotations[i] = tracked_transforms[i].rotation;
            }
        }

        for (var c1 = 0; c1 < _events_to_add.Count; c1++) {
            frame.add_event(_events_to_add[c1]);
        }
        _events_to_add.Clear();
        if (frame.events.Count > 0) {
            timeline.Add(frame);
            max_time = frame.time;
        }
    }

    /// <summary>
    /// Layout: int32 player, length-prefixed class_name, int32 level, int32 frame count, then the
    /// frames; object_id and max_time are not written.
    /// </summary>
    public void write_binary(BinaryWriter writer) {
        writer.Write(player);
        writer.Write(class_name);
        writer.Write(level);
        writer.Write(timeline.Count);
        foreach (var frame in timeline) {
            frame.write_binary(writer);
        }
    }

    /// <summary>
    /// max_time is raised to the latest frame time but never lowered, so a larger value already set
    /// is kept.
    /// </summary>
    public void read_binary(BinaryReader reader) {
        player = reader.ReadInt32();
        class_name = reader.ReadString();
        level = reader.ReadInt32();
        int timeline_count = reader.ReadInt32();
        timeline = new List<ReplayFrame>(timeline_count);
        while (timeline_count > 0) {
            timeline_count--;
            var f = new ReplayFrame();
            f.read_binary(reader);
            timeline.Add(f);
            max_time = Mathf.Max(max_time, f.time);
        }
    }

    /// <summary>
    /// Setting _object marks the object as built, so later due frames are applied instead of
    /// building again. The position comes from the first event only when the frame has exactly two
    /// events, like the pair Start records; any other frame gives Vector3.zero.
    /// </summary>
    private void create_object(ReplayFrame frame) {
        _object = transform;
        var position = Vector3.zero;
        if (frame.events.Count == 2) {
            var pos_ev = frame.events[0];
            position = pos_ev.value_v;
        }

        Baseclass base_class = ObjectBase.class_baseclass_from_name(class_name);
        _field_object = base_class.get_new_instance();
        (_field_object as ObjectBase).player = player;
        _field_object.replay_inital_position = position;
        _field_object.replay_mode(this);
    }

    /// <summary>
    /// Calling this before Start keeps a loaded timeline; from then on FixedUpdate plays frames
    /// instead of recording.
    /// </summary>
    public void play() {
        _playing = true;
    }
}
