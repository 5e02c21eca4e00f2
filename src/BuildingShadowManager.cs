/*
 * Draws the ground shadows of all buildings as one combined mesh on this object's MeshFilter. Each
 * building id maps to a BuildingShadowPlane that carries a style vector. Adding, removing or
 * restyling a shadow only marks the mesh dirty, and LateUpdate rebuilds it at most once per frame
 * from all planes. OnEnable must run before any other call, because it creates the table and the
 * mesh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class BuildingShadowManager : MonoBehaviour
{
    /// <summary>
    /// NONE tells AddShadow to add nothing. The other vectors are stored on the plane as
    /// _plane_position and read by its mesh code.
    /// </summary>
    public static Vector2 NONE = new Vector2(-1, -1);
    public static Vector2 DEFAULT_SHADOW = new Vector2(2, 1);
	public static Vector2 DEFAULT_ROUND = new Vector2(0, 2);
	public static Vector2 DEFAULT_CONE = new Vector2(1,2);
	public static Vector2 DEFAULT_BUILDING = new Vector2(0, 0);
    public static Vector2 DEFAULT_BUILDING_SMALL = new Vector2(0, 1);
    public static Vector2 EXPLODE_1 = new Vector2(2, 0);
    public static Vector2 EXPLODE_2 = new Vector2(1, 0);

    Transform _shadow_prefub = null;
    Hashtable _shadows = null; // Hash<int, ShadowPlane>; int - building id;
    Mesh _mesh = null;
    MeshFilter _mesh_filter = null;
    bool _is_updated = false;

    public bool IsUpdated
    {
        get { return _is_updated; }
        set { _is_updated = value; }
    }

    /// <summary>
    /// Registers itself in Config and applies the shared material. It then builds a fresh mesh that
    /// DontSave excludes from scene saving.
    /// </summary>
    public void OnEnable()
    {
        init_manager();
        init_material();

        _shadows = new Hashtable();
        if (_mesh == null)
        {
            _mesh = new Mesh();
        }
        else
        {
            _mesh.Clear();
        }
        _mesh.hideFlags = HideFlags.DontSave;
        GetComponent<MeshFilter>().sharedMesh = _mesh;
    }

    protected virtual void init_manager()
    {
        Config.shadow_manager = this;
    }

    /// <summary>
    /// Загружаем материал и назначаем его.
    /// </summary>
    protected virtual void init_material()
    {
        Material mat = (ResourcesManager.GetPrefab("Prefubs/Misc/building_shadow") as GameObject).renderer.sharedMaterial;
        GetComponent<MeshRenderer>().sharedMaterial = mat;
    }


    /// <summary>
    /// Rebuilding in LateUpdate batches all changes made during the frame into one mesh rebuild.
    /// </summary>
    public void LateUpdate()
    {
        if (_is_updated)
        {
            rebuild_mesh();
            _is_updated = false;
        }
    }

    /// <summary>
    /// Добавление тени от здания.
    /// </summary>
    /// <param name="building"></param>
    public void AddShadow(BuildingBase building)
    {
        AddShadow(building, DEFAULT_BUILDING);
    }

    /// <summary>
    /// Replaces any earlier plane for the same building id.
    /// </summary>
    public void AddShadow(BuildingBase building, Vector2 style)
    {
        if (style == NONE)
        {
            return;
        }

        BuildingShadowPlane plane = create_plane(building);
        plane._plane_position = style;
        _shadows[building.id] = plane;
        _is_updated = true;
    }

    protected virtual BuildingShadowPlane create_plane(BuildingBase building)
    {
        return new BuildingShadowPlane(building);
    }

    public void RemoveShadow(BuildingBase building)
    {
        if (!_shadows.ContainsKey(building.id))
        {
            return;
        }

        _shadows.Remove(building.id);
        _is_updated = true;
    }

    public void Clear()
    {
        _shadows.Clear();
        _is_updated = true;
    }

    /// <summary>
    /// Also handles buildings with no shadow yet by sending them through AddShadow, where NONE adds
    /// nothing.
    /// </summary>
    public void SetShadowStyle(BuildingBase building, Vector2 style)
    {
        if (style == NONE)
        {
            RemoveShadow(building);
            return;
        }

        if (_shadows.ContainsKey(building.id))
        {
            (_shadows[building.id] as BuildingShadowPlane)._plane_position = style;
        }
        else
        {
            AddShadow(building, style);
        }
        _is_updated = true;
    }

    /// <summary>
    /// Выбирает тень для здания - "разрушения"
    /// </summary>
    /// <param name="building"></param>
    public void SetRandomExplode(BuildingBase building)
    {
        // Для корректного распределения тени используем размер здания, для чего
        // не важно, ширину или высоту, используем как рандом в выборе тени
        if (building.width <= 2)
        {
            SetShadowStyle(building, EXPLODE_1);
        }
        else
        {
            SetShadowStyle(building, EXPLODE_2);
        }
    }

    #region mesh construction

    /// <summary>
    /// Each plane appends its vertices, triangles and uvs to the shared lists. Vertices are
    /// assigned before triangles because, after Clear, Unity rejects triangle indices beyond the
    /// current vertex count.
    /// </summary>
    private void rebuild_mesh()
    {
        _mesh.Clear();

        List<int> tris = new List<int>();
        List<Vector3> verts = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();

        foreach (DictionaryEntry obj in _shadows)
        {
            BuildingShadowPlane shadow = (BuildingShadowPlane)obj.Value;
            shadow.make_uv(ref verts, ref tris, ref uvs);
        }

        _mesh.vertices = verts.ToArray();
        _mesh.triangles = tris.ToArray();
        _mesh.uv = uvs.ToArray();

        _mesh.RecalculateNormals();
        _mesh.RecalculateBounds();
        _mesh.Optimize();
    }

    #endregion
}
