/*
 * Builds the rendered geometry for one race's walls. Walls are kept in a table keyed by grid cell,
 * and any change only sets invalid, so the meshes are rebuilt once in the next LateUpdate. A
 * rebuild makes a flat shadow mesh from each WallPlane's quad data. It also combines
 * level-specific centre and segment meshes into chunks of up to 160 walls, each drawn by its own
 * child renderer. init_from_object must run before walls are added: it loads the wall prefab,
 * caches the level meshes and shows a loading material until the prefab's material arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WallConstructor : MonoBehaviour
{
    /// <summary>
    /// Caps the number of walls per combined chunk; each wall adds one to three mesh instances.
    /// </summary>
    const int WALLS_PER_MESH = 160;
    
    /// <summary>
    /// Maps x * field_width + y to the WallPlane for that cell, so a cell holds at most one wall.
    /// </summary>
    Hashtable _walls;
    [HideInInspector]
    public bool invalid = false;
    List<Mesh> _meshes;
    List<MeshFilter> _mesh_filters;
    Mesh _shadow_mesh;
    MeshFilter _shadow_mesh_filter;
    
    Transform _wall_prefab;
    WallSettings _settings;
    
    Material _cur_material;
	
    Mesh[] _center_levels;
    Mesh[] _segment_levels;
    
    private void init_shadow_object()
    {
        GameObject shadow_holder = new GameObject("shadow");
        shadow_holder.transform.parent = transform;
        _shadow_mesh_filter = shadow_holder.AddComponent<MeshFilter>();
        _shadow_mesh_filter.sharedMesh = _shadow_mesh;
        MeshRenderer renderer = shadow_holder.AddComponent<MeshRenderer>();
        renderer.sharedMaterial = _settings.shadow_atlas;
    }
    
    public void init_from_object(ObjectBase obj)
    {
        _walls = new Hashtable();
        _shadow_mesh = new Mesh();
        
        _meshes = new List<Mesh>();
        _mesh_filters = new List<MeshFilter>();
        
        transform.localScale = new Vector3(1f, 1.5f, 1f);
        _wall_prefab = (ResourcesManager.GetPrefab(obj.base_class.prefab_path) as GameObject).transform;
        init_after_load();
    }
    
    void init_after_load()
    {
        _settings = _wall_prefab.GetComponent<WallSettings>();
        
        // Level meshes are cached for levels 1 to 10 at indices 0 to 9, and a wall's frame is its
        // level minus one.
        _center_levels = new Mesh[10];
        _segment_levels = new Mesh[10];
        
        for(int i = 0; i < 10; ++i)
        {
            _center_levels[i] = _settings.get_level_center_mesh(i);
            _segment_levels[i] = _settings.get_level_segment_mesh(i);
        }
        
        _cur_material = BundlesManager.loading_material;
        
        Prefab p = _wall_prefab.GetComponent<Prefab>();
        // Subscribing before calling Start makes sure the load notification is not missed.
        p.on_load += on_material_load;
        p.Start();
        
        init_shadow_object();
        invalid = true;
    }
    
    /// <summary>
    /// Replaces the loading material with the prefab's main material on every existing chunk, then
    /// unsubscribes so it runs once. Chunks created later take _cur_material directly.
    /// </summary>
    void on_material_load()
    {
        Prefab p = _wall_prefab.GetComponent<Prefab>();
        p.on_load -= on_material_load;
        _cur_material = p.main_material;
        
        for(int i = 0; i < _mesh_filters.Count; ++i)
        {
            if(_mesh_filters[i] != null)
                _mesh_filters[i].renderer.sharedMaterial = _cur_material;
        }
    }
    
    public void add_wall(WallBase wall)
    {
        WallPlane plane = new WallPlane();
        plane.create_at(wall.x, wall.y);
        plane.frame = wall.base_class.level - 1;
        // Adding to a cell that already holds a wall replaces that wall.
        _walls[wall.x * SharedConfig.field_width + wall.y] = plane;
        invalid = true;
    }
    
    public Mesh[] wall_preview(int level)
    {
        // Turns the 1-based level into an array index, so levels outside 1 to 10 fall out of
        // range.
        level -= 1;
        
        return new Mesh[] { 
                                        _center_levels[level],
                                        _segment_levels[level]
                                        };
    }
    
    public void remove_wall(int x, int y)
    {
        _walls.Remove(x * SharedConfig.field_width + y);
        invalid = true;
    }
    
    public void remove_wall(WallBase wall)
    {
        _walls.Remove(wall.x * SharedConfig.field_width + wall.y);
        invalid = true;
    }
    
    public void clear()
    {
        _walls = new Hashtable();
        invalid = true;
    }
    
    public bool is_road(int x, int y)
    {
        // A Hashtable returns null for a missing key, so empty cells read as false.
        return _walls[x * SharedConfig.field_width + y] != null;
    }
    
    public void LateUpdate()
    {
        if(invalid)
        {
            rebuild_mesh();
            invalid = false;
        }
    }
    
    
    void rebuild_mesh()
    {
        
        if(!_wall_prefab)
            return;
        
        _shadow_mesh.Clear();
        
        List<int> tris = new List<int>();
        List<Vector3> verts = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        
        int index = 0;
        // Each plane's triangle indices are shifted by the number of vertices already added. If
        // the first plane added 4 vertices, the second plane's index 0 becomes 4.
        foreach(DictionaryEntry de in _walls)
        {
            WallPlane wall_plane = (WallPlane)de.Value;
            wall_plane.make_uv();
            verts.AddRange(wall_plane.vertices);
            uvs.AddRange(wall_plane.uv);
            foreach(int j in wall_plane.tri)
            {
                tris.Add(j + index);
            }
            index = verts.Count;
        }
        _shadow_mesh.vertices = verts.ToArray();
        _shadow_mesh.triangles = tris.ToArray();
        _shadow_mesh.uv = uvs.ToArray();
        _shadow_mesh.RecalculateNormals();
        _shadow_mesh.RecalculateBounds();
        _shadow_mesh.Optimize();
        
        List<List<CombineInstance>> meshLists = new List<List<CombineInstance>>();
        
        int meshIndex = 0;
        
        int wallCount = 0;
        
        foreach(DictionaryEntry de in _walls)
        {
            WallPlane wall_plane = (WallPlane)de.Value;
            
            // A new combine list is opened once the previous chunk has reached WALLS_PER_MESH
            // walls.
            if(meshLists.Count == meshIndex)
            {
                meshLists.Add(new List<CombineInstance>());
            }
            
            // Cell centre in world units: with CELL_SIZE 4, cell (2, 3) sits at (10, 0, 14).
            Vector3 position = new Vector3(wall_plane.x * Config.CELL_SIZE + Config.CELL_SIZE * 0.5f, 0f, wall_plane.y * Config.CELL_SIZE + Config.CELL_SIZE * 0.5f);        
            
            // Only the x+1 and y-1 neighbours are checked, so each joint between two walls gets
            // one segment, halfway toward that neighbour. Neighbours are found through the global
            // wall manager, so walls of other races count too.
            int left = Config.wall_manager.is_road(wall_plane.x, wall_plane.y - 1) ? 1 : 0;
            int right = Config.wall_manager.is_road(wall_plane.x + 1, wall_plane.y) ? 1 : 0;
            
            if(right == 1)
            {
                // The prefab transform serves as a scratch transform: its position and rotation
                // are set, then its localToWorldMatrix is taken for each instance.
                _wall_prefab.position = position + new Vector3(Config.CELL_SIZE * 0.5f, 0, 0);
                _wall_prefab.localRotation = Quaternion.Euler(0, 180, 0);
                CombineInstance ci = new CombineInstance();
                ci.mesh = _segment_levels[wall_plane.frame];
                ci.transform = _wall_prefab.localToWorldMatrix;
                meshLists[meshIndex].Add(ci);
            }
            
            if(left == 1)
            {
                _wall_prefab.position = position + new Vector3(0, 0, -Config.CELL_SIZE * 0.5f);
                _wall_prefab.localRotation = Quaternion.Euler(0, -90, 0);
                CombineInstance ci = new CombineInstance();
                ci.mesh = _segment_levels[wall_plane.frame];
                ci.transform = _wall_prefab.localToWorldMatrix;
                meshLists[meshIndex].Add(ci);
            }
            
            _wall_prefab.position = position;
            CombineInstance ci2 = new CombineInstance();
            ci2.mesh = _center_levels[wall_plane.frame];
            ci2.transform = _wall_prefab.localToWorldMatrix;
            meshLists[meshIndex].Add(ci2);
            
            wallCount++;
            
            if(wallCount >= WALLS_PER_MESH)
            {
                wallCount = 0;
                meshIndex++;
            }
        }
        
        for(int i = 0; i < meshLists.Count; i++)
        {
            if(_mesh_filters.Count <= i)
            {
                GameObject holder = new GameObject();
                MeshRenderer renderer = holder.AddComponent<MeshRenderer>();
                renderer.receiveShadows = false;
                renderer.sharedMaterial = _cur_material;
                _mesh_filters.Add(holder.AddComponent<MeshFilter>());
                holder.transform.parent = this.transform;
            }
            
            // The old combined mesh is destroyed before it is replaced, because assigning a new
            // Mesh does not free the old one.
            if(_mesh_filters[i].sharedMesh != null)
                Destroy(_mesh_filters[i].sharedMesh);
            _mesh_filters[i].sharedMesh = new Mesh();
            _mesh_filters[i].sharedMesh.CombineMeshes(meshLists[i].ToArray());
        }
        
        // Chunks beyond the current count are emptied, not destroyed, so a later rebuild with more
        // walls can reuse them.
        for(int i = meshLists.Count; i < _mesh_filters.Count; i++)
        {
            _mesh_filters[i].sharedMesh.Clear();
        }
    }
}
