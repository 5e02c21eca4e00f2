/*
 * Builds one flat shadow quad for a building and appends it to mesh lists that are shared, so many
 * planes can build up into one mesh. The quad is centred on the building's footprint, shifted by
 * the building's shadow margin and sized by shadow_size. Its texture is one tile of a texture
 * grid, chosen by _plane_position.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingShadowPlane
{
    public BuildingShadowPlane(BuildingBase building)
    {
        _plane_position = Vector2.zero;
        _build = building;
    }

    /// <summary>
    /// With 0.25, each tile is a quarter of the texture wide, giving a 4 by 4 grid; a
    /// _plane_position of (1, 2) puts the tile's UV origin at (0.25, 0.5).
    /// </summary>
    protected static float MAP_CELL_SIZE = 0.25f;
    public BuildingBase _build;
    public Vector2 _plane_position;

    public virtual void make_uv(ref List<Vector3> vertices, ref List<int> tri, ref List<Vector2> uv)
    {
        //表面の頂点の数をとる
        int currentVertexCount = vertices.Count;

        var sx_2 = _build.shadow_size.x / 2;
        var _sy_2 = _build.shadow_size.z / 2;

        // Footprint centre in world units: a building 2 cells wide at x = 3 gives (1 + 3) *
        // CELL_SIZE, before the margin is added.
        var _x = (0.5f * _build.width + _build.x) * Config.CELL_SIZE + _build.shadow_margin.x;
        var _y = (0.5f * _build.height + _build.y) * Config.CELL_SIZE + _build.shadow_margin.y;

        // The triangle indices below are offset by the vertex count taken before these adds, so
        // they address this quad even when the lists already hold other planes.
        vertices.Add(new Vector3(_x - sx_2, 0, _y - _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x + sx_2, 0, _y - _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x + sx_2, 0, _y + _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x - sx_2, 0, _y + _sy_2)); //posision of building

        ////create UV mapping coordinates.
        uv.Add((new Vector2(MAP_CELL_SIZE, 0)) + _plane_position * MAP_CELL_SIZE);
        // The UV corners are a quarter turn off from the vertex order: the (-x, -z) corner gets u
        // = MAP_CELL_SIZE and v = 0, so texture v runs along world x.
        uv.Add((new Vector2(MAP_CELL_SIZE, MAP_CELL_SIZE)) + _plane_position * MAP_CELL_SIZE);
        uv.Add((new Vector2(0, MAP_CELL_SIZE)) + _plane_position * MAP_CELL_SIZE);
        uv.Add((new Vector2(0, 0)) + _plane_position * MAP_CELL_SIZE);

        //creat triangle polygon
        tri.Add(currentVertexCount + 3);
        tri.Add(currentVertexCount + 2);
        tri.Add(currentVertexCount);

        // Both triangles run clockwise when seen from above, so Unity renders the quad facing up.
        tri.Add(currentVertexCount + 2);
        tri.Add(currentVertexCount + 1);
        tri.Add(currentVertexCount);
    }
}
