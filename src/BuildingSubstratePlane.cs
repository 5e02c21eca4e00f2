/*
 * Builds the ground quad under a building the same way the shadow plane does, appending four
 * vertices, four UVs and two triangles to the shared lists. It differs only in two ways: its size
 * comes from substrate_size, and it sits exactly on the footprint centre with no margin.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingSubstratePlane : BuildingShadowPlane
{
    public BuildingSubstratePlane(BuildingBase building) : base(building)
    {
    }

    /// <summary>
    /// Takes the vertex count first so that the triangle indices point at this quad's own vertices.
    /// </summary>
    public override void make_uv(ref List<Vector3> vertices, ref List<int> tri, ref List<Vector2> uv)
    {
        //表面の頂点の数をとる
        int currentVertexCount = vertices.Count;

        var sx_2 = _build.substrate_size.x / 2;
        var _sy_2 = _build.substrate_size.z / 2;

        // No shadow_margin is added here, so a building at x = 3 with width 2 is centred at 4 *
        // CELL_SIZE however its shadow is shifted.
        var _x = (0.5f * _build.width + _build.x) * Config.CELL_SIZE;
        var _y = (0.5f * _build.height + _build.y) * Config.CELL_SIZE;

        vertices.Add(new Vector3(_x - sx_2, 0, _y - _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x + sx_2, 0, _y - _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x + sx_2, 0, _y + _sy_2)); //posision of bulding
        vertices.Add(new Vector3(_x - sx_2, 0, _y + _sy_2)); //posision of building

        ////create UV mapping coordinates.
        uv.Add((new Vector2(MAP_CELL_SIZE, 0)) + _plane_position * MAP_CELL_SIZE);
        uv.Add((new Vector2(MAP_CELL_SIZE, MAP_CELL_SIZE)) + _plane_position * MAP_CELL_SIZE);
        uv.Add((new Vector2(0, MAP_CELL_SIZE)) + _plane_position * MAP_CELL_SIZE);
        uv.Add((new Vector2(0, 0)) + _plane_position * MAP_CELL_SIZE);

        //creat triangle polygon
        tri.Add(currentVertexCount + 3);
        // This triangle and the one below run clockwise seen from above, which makes the quad face
        // up.
        tri.Add(currentVertexCount + 2);
        tri.Add(currentVertexCount);

        tri.Add(currentVertexCount + 2);
        tri.Add(currentVertexCount + 1);
        tri.Add(currentVertexCount);
    }
}
