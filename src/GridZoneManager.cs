/*
 * Splits a w-by-h grid of world cells into connected zones, so that two world positions can be
 * tested for whether they share a zone. Each cell holds 0 when not yet zoned, -1 when locked, or a
 * positive zone number. Blocked cells are marked with lock_cell, and then analize_zones
 * flood-fills a new zone from every cell still at 0. World positions map to cells by dividing x
 * and z by Config.CELL_SIZE and truncating. When a wall is destroyed, its cell takes the lowest
 * neighbouring zone number, and that number floods outward, merging the zones the wall had kept
 * apart.
 */
using System;
using UnityEngine;

public class GridZoneManager
{
    /// <summary>
    /// Flat storage indexed as x * _h + y, so every column of _h cells is contiguous.
    /// </summary>
    private int[] _zones;

    private int _w;
    private int _h;

    public GridZoneManager(int w, int h)
    {
        _zones = new int[w*h];
        this._w = w;
        this._h = h;
        clear();

        // Keeps the zones up to date when walls disappear.
        GlobalEventManager.on_wall_destoyed += on_wall_destoyed;
    }

    public void clear()
    {
        for (int i = 0; i < _zones.Length; i++)
        {
            _zones[i] = 0;
        }
    }

    /// <summary>
    /// Both positions must fall inside the grid. The result compares raw cell values, so locked and
    /// unzoned cells also compare by value.
    /// </summary>
    public bool is_same_zone(Vector3 start, Vector3 end)
    {
        int start_x = (int)(start.x / Config.CELL_SIZE); 
        int start_y = (int)(start.z / Config.CELL_SIZE);

        int end_x = (int)(end.x / Config.CELL_SIZE);
        int end_y = (int)(end.z / Config.CELL_SIZE);

        int start_zone = get_cell_value(start_x, start_y);
        int end_zone = get_cell_value(end_x, end_y);

        return start_zone == end_zone;
    }

    public void lock_cell(Vector3 cell)
    {
        int x = (int)(cell.x / Config.CELL_SIZE);
        int y = (int)(cell.z / Config.CELL_SIZE);

        set_cell_value(x, y, -1);
    }

    public void analize_zones()
    {
        // Scans column by column. Example on a 3x1 grid with the middle cell locked: (0,0) becomes
        // zone 1, (1,0) is skipped because it holds -1, and (2,0) becomes zone 2.
        var zn = 1;
        for (int x = 0; x < _w; x++)
        {
            for (int y = 0; y < _h; y++)
            {
                if (get_cell_value(x, y) == 0)
                {
                    // The fill covers every unlocked cell reachable through the eight neighbours,
                    // so the next 0 cell the scan meets belongs to a new zone.
                    recursive_fill(x, y, zn);
                    zn++;
                }
            }
        }
    }

    public void visualise_field()
    {
        for (int x = 0; x < _w; x++)
        {
            for (int y = 0; y < _h; y++)
            {
                // Locked cells get a red line, zoned cells get a colour made from the zone number
                // times 100000, and 0 cells get no marker; each line is 10 units tall and lasts 10
                // seconds.
                var zn = get_cell_value(x, y);
                var p = new Vector3(x * Config.CELL_SIZE + 2.5f, 0, y * Config.CELL_SIZE + 2.5f);
                var p2 = p + Vector3.up * 10;

                if (zn == -1)
                    Debug.DrawLine(p, p2, Color.red, 10);
                else if(zn > 0)
                    Debug.DrawLine(p, p2, (zn * 100000).FromIntColor(), 10);
            }
        }
    }

    protected void on_wall_destoyed(ObjectBase wall)
    {
        if (!wall)
            return;
        int x = (int)(wall.object_transform.position.x / Config.CELL_SIZE);
        int y = (int)(wall.object_transform.position.z / Config.CELL_SIZE);

        // Stays at MaxValue only when every neighbour is locked; in that case the cell is left
        // unchanged.
        var value = System.Int32.MaxValue;
        for (int i = Mathf.Clamp(x - 1, 0, _w - 1); i <= Mathf.Clamp(x + 1, 0, _w - 1); i++)
        {
            for (int j = Mathf.Clamp(y - 1, 0, _h - 1); j <= Mathf.Clamp(y + 1, 0, _h - 1); j++)
            {
                var v = get_cell_value(i, j);
                // The wall's own cell is left out of the minimum.
                if (x == i && y == j) continue;

                if (v == -1) continue;

                // Example: neighbours in zones 3 and 5 give value 3, and the fill then turns the
                // reachable zone-5 cells into zone 3.
                value = Mathf.Min(value, v);                
            }
        }

        if (value != System.Int32.MaxValue)
        {
            recursive_fill(x, y, value);
        }
    }

    private int get_cell_value(int x, int y)
    {
        return _zones[x * _h + y];
    }

    private void set_cell_value(int x, int y, int value)
    {
        _zones[x * _h + y] = value;
    }

    private void recursive_fill(int x, int y, int zone_index)
    {
        set_cell_value(x, y, zone_index);
        // Clamping keeps the neighbour range inside the grid at the edges. Recursion stops at
        // locked cells and at cells already holding zone_index, which is what ends the fill.
        for (int i = Mathf.Clamp(x - 1, 0, _w - 1); i <= Mathf.Clamp(x + 1, 0, _w -1); i++)
        {
            for (int j = Mathf.Clamp(y - 1, 0, _h - 1); j <= Mathf.Clamp(y + 1, 0, _h - 1); j++)
            {
                var v = get_cell_value(i, j);
                if (x == i && y == j) continue;
                
                    if (v != -1 && v != zone_index)
                {
                    recursive_fill(i, j, zone_index);
                }
            }   
        }
    }
}
