/*
 * One field camera rig. The rig object (this transform) stands on the ground point the camera looks
 * at, turned to CAMERA_HOLDER_DEFAULT_ROTATION; the Camera sits on its local -Z axis at a distance
 * given by zoom. zoom is normalised: 0 is the closest view (CAMERA_MIN_ZOOM, or CAMERA_ORT_MIN_ZOOM
 * for an orthographic camera), 1 the farthest (CAMERA_MAX_ZOOM / CAMERA_ORT_MAX_ZOOM). Positions
 * given to animate_move and friends carry the ground point in x/z and the target zoom in y.
 * CameraManager activates one rig at a time; the active rig is Config.field_camera and keeps its
 * look point inside the bounds it was activated with and over the field's play area. Field drives it each frame through
 * process_camera (mouse wheel, moves, shake) and process_drag (dragging the ground with the mouse).
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public string camera_name = "camera";
    public Camera cam;
    /// <summary>
    /// Pixels the pointer must travel while pressed before a press becomes a drag.
    /// </summary>
    public float drag_threshold = 8f;
    public float wheel_speed = 0.5f;

    Bounds _bounds;
    bool _has_bounds;
    float _height;
    bool _enabled = true;
    int _mask = -1;
    float _zoom = -1f;

    bool _dragging;
    bool _drag_pressed;
    Vector3 _press_screen;
    Vector3 _drag_anchor;

    struct Move
    {
        public Vector3 target;
        public float time;
    }
    readonly Queue<Move> _moves = new Queue<Move>();
    bool _moving;
    Vector3 _move_from;
    float _zoom_from;
    Move _move;
    float _move_time;

    float _shake_time;
    float _shake_duration;
    float _shake_interval;
    float _shake_amplitude;
    float _shake_next;
    Vector3 _shake_offset;

    static readonly Plane ground = new Plane(Vector3.up, Vector3.zero);

    public void Awake()
    {
        if (cam == null)
            cam = GetComponentInChildren<Camera>();
        transform.rotation = Config.CAMERA_HOLDER_DEFAULT_ROTATION;
        // A Camera on the rig's own object (no child camera) stands back from the look point itself.
        _look = transform.position == Vector3.zero || (cam != null && cam.transform == transform) ? Config.CAMERA_HOLDER_DEFAULT_POSITION : transform.position;
        _height = _look.y;
        apply_zoom();
    }

    /// <summary>
    /// A rig that no CameraManager activates (a scene with a single camera) still becomes the
    /// field camera.
    /// </summary>
    public void Start()
    {
        if (Config.field_camera == null)
        {
            Config.field_camera = this;
            if (_zoom < 0f)
                reset_zoom();
        }
    }

    public void activate(Bounds bounds)
    {
        _bounds = bounds;
        _has_bounds = true;
        gameObject.SetActive(true);
        if (cam == null)
            cam = GetComponentInChildren<Camera>();
        if (_zoom < 0f)
            reset_zoom();
        else
            apply_zoom();
        look = clamp(look);
        Config.field_camera = this;
    }

    public void deactivate()
    {
        _moves.Clear();
        _moving = false;
        _dragging = false;
        _drag_pressed = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A full-screen dialog hides the field: the camera stops drawing it but stays enabled, as Field
    /// raycasts through Camera.main every frame.
    /// </summary>
    public void toggle_cam(bool enabled)
    {
        if (cam != null && enabled != _enabled)
        {
            if (!enabled)
                _mask = cam.cullingMask;
            cam.cullingMask = enabled ? _mask : 0;
        }
        _enabled = enabled;
    }

    public bool dragging
    {
        get { return _dragging; }
        set
        {
            _dragging = value;
            if (!value)
                _drag_pressed = false;
        }
    }

    public float zoom
    {
        get { return _zoom < 0f ? default_zoom : _zoom; }
        set
        {
            _zoom = Mathf.Clamp01(value);
            apply_zoom();
        }
    }

    float default_zoom
    {
        get
        {
            if (cam != null && cam.orthographic)
                return (Config.CAMERA_ORT_DEFAULT_ZOOM - Config.CAMERA_ORT_MIN_ZOOM) / (Config.CAMERA_ORT_MAX_ZOOM - Config.CAMERA_ORT_MIN_ZOOM);
            return (Config.CAMERA_DEFAULT_ZOOM - Config.CAMERA_MIN_ZOOM) / (Config.CAMERA_MAX_ZOOM - Config.CAMERA_MIN_ZOOM);
        }
    }

    public void reset_zoom()
    {
        zoom = default_zoom;
    }

    void apply_zoom()
    {
        if (cam == null)
            return;
        float z = zoom;
        if (cam.orthographic)
        {
            cam.orthographicSize = Mathf.Lerp(Config.CAMERA_ORT_MIN_ZOOM, Config.CAMERA_ORT_MAX_ZOOM, z);
            place(new Vector3(0, 0, Config.CAMERA_DEFAULT_ZOOM) + _shake_offset);
        }
        else
        {
            place(new Vector3(0, 0, Mathf.Lerp(Config.CAMERA_MIN_ZOOM, Config.CAMERA_MAX_ZOOM, z)) + _shake_offset);
        }
    }

    Vector3 _look;
    Vector3 _offset;

    /// <summary>The ground point the rig looks at.</summary>
    Vector3 look
    {
        get { return _look; }
        set { _look = value; place(_offset); }
    }

    void place(Vector3 offset)
    {
        _offset = offset;
        if (cam != null && cam.transform == transform)
            transform.position = _look + transform.rotation * offset;
        else
        {
            transform.position = _look;
            if (cam != null)
                cam.transform.localPosition = offset;
        }
    }

    Vector3 clamp(Vector3 pos)
    {
        if (_has_bounds)
        {
            float pad = SharedConfig.field_padding / 2 * Config.CELL_SIZE;
            pos.x = Mathf.Clamp(pos.x, Mathf.Max(_bounds.min.x, pad), Mathf.Min(_bounds.max.x, SharedConfig.field_width * Config.CELL_SIZE - pad));
            pos.z = Mathf.Clamp(pos.z, Mathf.Max(_bounds.min.z, pad), Mathf.Min(_bounds.max.z, SharedConfig.field_height * Config.CELL_SIZE - pad));
        }
        pos.y = _height;
        return pos;
    }

    /// <summary>
    /// Where the ray through a screen point meets the plane; the rig's own point if it misses.
    /// </summary>
    public Vector3 ray_on_plane(Vector3 screen_pos, Plane plane)
    {
        if (cam == null)
            return look;
        Ray ray = cam.ScreenPointToRay(screen_pos);
        float dist;
        if (plane.Raycast(ray, out dist))
            return ray.GetPoint(dist);
        return look;
    }

    /// <summary>
    /// Puts the look point on pos at once (height and zoom are kept) and drops queued moves.
    /// </summary>
    public void instatn_move(Vector3 pos)
    {
        _moves.Clear();
        _moving = false;
        look = clamp(pos);
    }

    /// <summary>
    /// Flies to pos.x/pos.z and zoom pos.y over time seconds, replacing any running move.
    /// </summary>
    public void animate_move(Vector3 pos, float time)
    {
        _moves.Clear();
        _moving = false;
        _moves.Enqueue(new Move { target = pos, time = time });
    }

    /// <summary>
    /// Like animate_move, but runs after the moves already queued.
    /// </summary>
    public void animate_move_as_sequence(Vector3 pos, float time)
    {
        _moves.Enqueue(new Move { target = pos, time = time });
    }

    /// <summary>
    /// Shakes the view for duration seconds, jumping to a new random offset of up to amplitude
    /// world units every interval seconds; the amplitude dies down to zero by the end.
    /// </summary>
    public void shake(float duration = 0.3f, float interval = 0.01f, float amplitude = 2f)
    {
        if (duration <= 0f || amplitude <= 0f)
            return;
        // A weaker shake does not cut a stronger one short.
        if (_shake_time > 0f && _shake_amplitude * _shake_time > amplitude * duration)
            return;
        _shake_time = duration;
        _shake_duration = duration;
        _shake_interval = Mathf.Max(0.001f, interval);
        _shake_amplitude = amplitude;
        _shake_next = 0f;
    }

    /// <summary>
    /// Called by Field every frame while the camera is not locked.
    /// </summary>
    public void process_camera()
    {
        float dt = Time.deltaTime;

        float wheel = Input.GetAxis("Mouse ScrollWheel");
        if (wheel != 0f)
            zoom -= wheel * wheel_speed;

        if (Input.GetMouseButtonUp(0) || (!Input.GetMouseButton(0) && Input.touchCount == 0))
        {
            _drag_pressed = false;
            _dragging = false;
        }

        update_move(dt);
        update_shake(dt);
    }

    /// <summary>
    /// Drags the ground under the pointer: the ground point grabbed on press stays under the
    /// pointer while the button is held. A press that moves less than drag_threshold is not a drag.
    /// </summary>
    public void process_drag(Vector3 hit_point)
    {
        if (Input.touchCount > 1)
        {
            _drag_pressed = false;
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            _drag_pressed = true;
            _press_screen = Input.mousePosition;
            _drag_anchor = ray_on_plane(Input.mousePosition, ground);
            return;
        }

        if (!_drag_pressed || !Input.GetMouseButton(0))
            return;

        if (!_dragging)
        {
            if ((Input.mousePosition - _press_screen).magnitude < drag_threshold)
                return;
            _dragging = true;
            _moves.Clear();
            _moving = false;
        }

        Vector3 current = ray_on_plane(Input.mousePosition, ground);
        Vector3 delta = _drag_anchor - current;
        delta.y = 0f;
        look = clamp(look + delta * Config.SENSETIVITY);
    }

    void update_move(float dt)
    {
        if (!_moving)
        {
            if (_moves.Count == 0 || _dragging)
                return;
            _move = _moves.Dequeue();
            _move_from = look;
            _zoom_from = zoom;
            _move_time = 0f;
            _moving = true;
        }

        _move_time += dt;
        float t = _move.time > 0f ? Mathf.Clamp01(_move_time / _move.time) : 1f;
        float e = t * t * (3f - 2f * t);
        Vector3 target = clamp(_move.target);
        look = Vector3.Lerp(_move_from, target, e);
        zoom = Mathf.Lerp(_zoom_from, _move.target.y, e);
        if (t >= 1f)
            _moving = false;
    }

    void update_shake(float dt)
    {
        if (_shake_time <= 0f)
        {
            if (_shake_offset != Vector3.zero)
            {
                _shake_offset = Vector3.zero;
                apply_zoom();
            }
            return;
        }

        float strength = _shake_amplitude;
        _shake_time -= dt;
        _shake_next -= dt;
        if (_shake_next <= 0f)
        {
            _shake_next = _shake_interval;
            strength *= Mathf.Clamp01(_shake_time / _shake_duration);
            _shake_offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * strength;
            apply_zoom();
        }
    }
}
