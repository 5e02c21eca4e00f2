/*
 * The no-deploy zone around buildings. Every building on the field (and the one being placed) is
 * registered with add_object; a cell is inside the zone when it lies within radius cells of a
 * registered building's footprint. Natural objects, hidden buildings (traps) and dead buildings
 * make no zone. show draws the zone as one flat mesh on this object's MeshFilter, green on the
 * player's own base and red on someone else's; hide hides it. contains answers 1 for a cell inside
 * the zone and 0 otherwise; start_fade flashes the drawn zone when a deploy there is refused.
 * The mesh is rebuilt at most once a frame, in LateUpdate, after the registered set changed.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class SafeZoneManager : MonoBehaviour
{
    public int radius = 1;
    public float height = 0.15f;
    public float fade_time = 1.5f;

    readonly List<BuildingBase> _objects = new List<BuildingBase>();
    Mesh _mesh;
    MeshRenderer _renderer;
    bool _dirty;
    bool _shown;
    float _fade_timer;

    public void OnEnable()
    {
        Config.safe_zone_manager = this;
        if (_mesh == null)
        {
            _mesh = new Mesh();
            _mesh.hideFlags = HideFlags.DontSave;
            GetComponent<MeshFilter>().sharedMesh = _mesh;
        }
        _renderer = GetComponent<MeshRenderer>();
        set_visible(_shown);
    }

    public void add_object(BuildingBase obj)
    {
        if (obj == null || _objects.Contains(obj))
            return;
        _objects.Add(obj);
        _dirty = true;
    }

    public void remove_object(BuildingBase obj)
    {
        if (obj != null && _objects.Remove(obj))
            _dirty = true;
    }

    public void clear()
    {
        _objects.Clear();
        _dirty = true;
    }

    public void show()
    {
        _shown = true;
        _fade_timer = 0f;
        _dirty = true;
        set_visible(true);
    }

    public void hide()
    {
        _shown = false;
        _fade_timer = 0f;
        set_visible(false);
    }

    /// <summary>
    /// Flashes the zone, shown or not, and lets it fade away over fade_time seconds.
    /// </summary>
    public void start_fade()
    {
        _fade_timer = fade_time;
        _dirty = true;
        set_visible(true);
    }

    public int contains(int x, int y)
    {
        foreach (BuildingBase obj in _objects)
        {
            if (!makes_zone(obj))
                continue;
            if (x >= obj.x - radius && x < obj.x + obj.width + radius &&
                y >= obj.y - radius && y < obj.y + obj.height + radius)
                return 1;
        }
        return 0;
    }

    bool makes_zone(BuildingBase obj)
    {
        return obj != null && !obj.is_dead && !obj.is_natural && !obj.is_hidden();
    }

    Color zone_color
    {
        get { return Config.is_player_user() ? Config.green_safe_zone : Config.red_safe_zone; }
    }

    void set_visible(bool visible)
    {
        if (_renderer != null)
            _renderer.enabled = visible;
    }

    public void Update()
    {
        if (_fade_timer <= 0f)
            return;
        _fade_timer -= Time.deltaTime;
        if (_fade_timer <= 0f)
        {
            _fade_timer = 0f;
            set_visible(_shown);
        }
        apply_color();
    }

    void apply_color()
    {
        if (_renderer == null)
            return;
        Color c = zone_color;
        if (_fade_timer > 0f)
            c.a = Mathf.Clamp01(_fade_timer / fade_time);
        _renderer.material.color = c;
    }

    public void LateUpdate()
    {
        if (!_dirty || !(_shown || _fade_timer > 0f))
            return;
        _dirty = false;
        rebuild_mesh();
        apply_color();
    }

    /// <summary>
    /// One quad per zone cell; cells are marked on a grid first so overlapping zones give one quad.
    /// </summary>
    void rebuild_mesh()
    {
        int w = SharedConfig.field_width;
        int h = SharedConfig.field_height;
        bool[] cells = new bool[w * h];
        foreach (BuildingBase obj in _objects)
        {
            if (!makes_zone(obj))
                continue;
            int x0 = Mathf.Max(0, obj.x - radius), x1 = Mathf.Min(w, obj.x + obj.width + radius);
            int y0 = Mathf.Max(0, obj.y - radius), y1 = Mathf.Min(h, obj.y + obj.height + radius);
            for (int i = x0; i < x1; i++)
                for (int j = y0; j < y1; j++)
                    cells[i * h + j] = true;
        }

        List<Vector3> verts = new List<Vector3>();
        List<int> tris = new List<int>();
        List<Vector2> uvs = new List<Vector2>();
        float s = Config.CELL_SIZE;
        for (int i = 0; i < w; i++)
        {
            for (int j = 0; j < h; j++)
            {
                if (!cells[i * h + j])
                    continue;
                int v = verts.Count;
                verts.Add(new Vector3(i * s, height, j * s));
                verts.Add(new Vector3(i * s, height, (j + 1) * s));
                verts.Add(new Vector3((i + 1) * s, height, (j + 1) * s));
                verts.Add(new Vector3((i + 1) * s, height, j * s));
                uvs.Add(new Vector2(0, 0));
                uvs.Add(new Vector2(0, 1));
                uvs.Add(new Vector2(1, 1));
                uvs.Add(new Vector2(1, 0));
                tris.Add(v); tris.Add(v + 1); tris.Add(v + 2);
                tris.Add(v); tris.Add(v + 2); tris.Add(v + 3);
            }
        }

        _mesh.Clear();
        _mesh.vertices = verts.ToArray();
        _mesh.triangles = tris.ToArray();
        _mesh.uv = uvs.ToArray();
        _mesh.RecalculateNormals();
        _mesh.RecalculateBounds();
    }
}
