/*
 * Sends wall changes to one WallConstructor per race, creating a child constructor object the
 * first time a wall of that race is added. is_road checks every race's constructor, and removal by
 * cell goes to every constructor. OnEnable registers the instance as Config.wall_manager and
 * starts with an empty table.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class WallManager : MonoBehaviour 
{
    Hashtable _race_walls;
    
    void OnEnable()
    {
		Config.wall_manager = this;
		_race_walls = new Hashtable();
	}

    public void add_wall(WallBase wall)
    {
        WallConstructor wallConstructor;
        if(!_race_walls.ContainsKey(wall.base_class.race))
        {
            GameObject wallsObject = new GameObject(wall.base_class.race + "_constructor");
            wallsObject.transform.parent = transform;
            wallConstructor = (WallConstructor)wallsObject.AddComponent<WallConstructor>();
            wallConstructor.init_from_object(wall);
            _race_walls[wall.base_class.race] = wallConstructor;
        }
        else
        {
            wallConstructor = _race_walls[wall.base_class.race] as WallConstructor;
        }
        // When the field tool is set to move and is a buy tool, it moves to the next wall position
        // before the wall is stored.
        if(Config.field.tool.isNeedMove)
        {
            if(Config.field.tool is NBuyTool) (Config.field.tool as NBuyTool).move_on_next_wall_pos();
        }
        wallConstructor.add_wall(wall);
    }
    
    public WallConstructor get_constructor_by_bc(Baseclass bc)
    {
        foreach(DictionaryEntry entry in _race_walls)
        {
            // Compares the key's string form with the race, and returns null if no wall of that
            // race was ever added.
            if(entry.Key.ToString() == bc.race)
            {
                return entry.Value as WallConstructor;
            }
        }
        return null;
    }
	
    public void remove_wall(int x, int y)
    {
        foreach(DictionaryEntry entry in _race_walls)
        {
            (entry.Value as WallConstructor).remove_wall(x, y);
        }
    }
    
    public void remove_wall(WallBase wall)
    {
        // A race without a constructor has no walls, so there is nothing to remove.
        if(!_race_walls.ContainsKey(wall.base_class.race))
            return;
        
        (_race_walls[wall.base_class.race] as WallConstructor).remove_wall(wall.x, wall.y);
    }
    
    public bool is_road(int x, int y)
    {
        foreach(DictionaryEntry entry in _race_walls)
        {
            if((entry.Value as WallConstructor).is_road(x, y))
                return true;
        }
        return false;
    }
    
    public void clear()
    {
        foreach(DictionaryEntry entry in _race_walls)
        {
            (entry.Value as WallConstructor).clear();
        }
    }
}
