/*
 * Keeps the authoritative map of which building occupies each grid cell, plus an id-to-object
 * index, and every placement, move and removal goes through it. Each change also toggles
 * walkability in the three A* grid graphs and notifies the manager classes. Start must run first:
 * it finds the graphs by name, builds the storage, sizes the field and installs the default tool,
 * which LateUpdate then feeds with raycast-derived cell and float coordinates every frame.
 * from_obj rebuilds or patches the layout from a hashtable, reusing live objects by id, and
 * to_hash writes it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using JsonFx.Json;

public class Field : MonoBehaviour
{
    /// <summary>
    /// Static, so every Field instance shares these graphs; Start assigns them by matching graph
    /// names.
    /// </summary>
    private static GridGraph _blds_walls_grid; //unit graph
    private static GridGraph _wallbrakers_grid;
    private static GridGraph _walls_grid;

    /// <summary>
    /// Footprint of the walls graph in world units, recomputed each time change_graph_size runs.
    /// </summary>
    private Bounds _grid_bounds;
    /// <summary>
    /// Time of the last left press; a release less than 0.25 s later counts as a click.
    /// </summary>
    private float _mouse_down_time;
    private bool _mouse_down;
    /// <summary>
    /// Blocks the mouse down, up, click and right-click routing in LateUpdate; hover moves and
    /// tool.update still run.
    /// </summary>
    private bool _locked;
    /// <summary>
    /// Skips pinch zoom and camera processing while set.
    /// </summary>
    private bool _cam_locked;
    /// <summary>
    /// Last cell sent to tool.process_move. Both start at 0, so the first hover over cell (0,0)
    /// sends no move.
    /// </summary>
    private int _old_map_x;
    private int _old_map_y;
    /// <summary>
    /// Highest object id seen by from_obj; a full load resets it to 0 first.
    /// </summary>
    private int _max_id;

    protected int _width;
    protected int _height;
    /// <summary>
    /// Half the field size in world units, with integer division done first: a width of 41 gives 20
    /// * CELL_SIZE.
    /// </summary>
    protected int _grid_cells_x;
    protected int _grid_cells_y;

    private FieldBounds _build_bounds;
    private FieldBounds _play_area_bounds;
    
    /// <summary>
    /// Cell occupancy keyed by x * _width + y. Every cell of a footprint holds the same building,
    /// so a 3x3 at (10,4) with _width 40 fills keys 404..406, 444..446 and 484..486. Units are
    /// never stored here.
    /// </summary>
    protected Hashtable _objects;
    /// <summary>
    /// Every building by id. Units are added only in editor mode, so saves made in other modes
    /// contain only buildings.
    /// </summary>
    public Dictionary<int, ObjectBase> _id_to_object;

    public HighlightCell highlight_cell;

    /// <summary>
    /// Objects with a negative id that are not bonuses; clear_fake_objects calls suicide on each
    /// one.
    /// </summary>
    private List<ObjectBase> fake_objects = new List<ObjectBase>();

    [HideInInspector] public BaseTool tool;

    [HideInInspector] public GridZoneManager grid_zones;

    /// <summary>
    /// Each mask has the single bit of its graph's index in the A* graph list, for restricting path
    /// queries to that graph.
    /// </summary>
    [HideInInspector] public int grid_builds_walls_mask;
    [HideInInspector] public int grid_walls_mask;
    [HideInInspector] public int grid_wallbrakers_mask;

    /// <summary>
    /// Touch count from the previous frame, used to end a camera drag once fingers are lifted after
    /// a multi-touch.
    /// </summary>
    private int _old_touch_count;

    /// <summary>
    /// Zone bounds come only from SharedConfig. The play area is inset by half the padding on every
    /// side, so its size is the field size minus the full padding.
    /// </summary>
    public Field()
    {
        _build_bounds = new FieldBounds(SharedConfig.field_build_zone_x, SharedConfig.field_build_zone_y,
                                        SharedConfig.field_build_zone_width, SharedConfig.field_build_zone_height);
        _play_area_bounds = new FieldBounds(SharedConfig.field_padding / 2, SharedConfig.field_padding / 2,
                                            SharedConfig.field_width - SharedConfig.field_padding, SharedConfig.field_height - SharedConfig.field_padding);

        grid_zones = new GridZoneManager(SharedConfig.field_width, SharedConfig.field_height);
    }

    /// <summary>
    /// Order matters: the graphs must be found before set_size, which resizes and rescans them, and
    /// set_tool("none") runs last so LateUpdate never sees a null tool.
    /// </summary>
    protected virtual void Start()
    {
        Config.field = this;
        Config.object_manager = new ObjectManager();

        ParentManager.Init();

        // Graphs with any other name are ignored. Only the walls graph is checked below.
        foreach (var graph in AstarPath.active.astarData.FindGraphsOfType(typeof(GridGraph)))
        {
            switch (graph.name)
            {
                case "wallbrakers_grid":
                    _wallbrakers_grid = graph as GridGraph;
                    grid_wallbrakers_mask = 1 << AstarPath.active.astarData.GetGraphIndex(_wallbrakers_grid);
                    break;
                case "builds_walls":
                    _blds_walls_grid = graph as GridGraph;
                    grid_builds_walls_mask = 1 << AstarPath.active.astarData.GetGraphIndex(_blds_walls_grid);
                    break;
                case "walls":
                    _walls_grid = graph as GridGraph;
                    grid_walls_mask = 1 << AstarPath.active.astarData.GetGraphIndex(_walls_grid);
                    break;
            }
        }

        if (_walls_grid == null)
            throw new System.Exception("A* must have wall gridgraph");
        _objects = new Hashtable();
        _id_to_object = new Dictionary<int, ObjectBase>();
        set_size(SharedConfig.field_width, SharedConfig.field_height);
        set_tool("none");
    }

    public Bounds grid_bounds { get { return _grid_bounds; } }

    /// <summary>
    /// Takes its sizes from SharedConfig, not from its arguments, and centres all three graphs on
    /// the field transform. The build-walls graph uses field_unit_cells nodes per cell, so with a
    /// build zone 40 wide it gets 168x168 nodes against 42x42 for the walls graph. Both use the
    /// build zone width for width and depth, so they are square. Scan rebuilds each graph, so
    /// walkability set earlier by update_graphs does not carry over.
    /// </summary>
    private void change_graph_size(float width, float height)
    {
        if (_walls_grid == null)
            return;
        _wallbrakers_grid.width = SharedConfig.field_width - SharedConfig.field_padding * 2;
        _wallbrakers_grid.depth = SharedConfig.field_height - SharedConfig.field_padding * 2;
        _wallbrakers_grid.nodeSize = Config.CELL_SIZE;
        _wallbrakers_grid.center = new Vector3(transform.position.x, 0, transform.position.z);
        _wallbrakers_grid.UpdateSizeFromWidthDepth();
        _wallbrakers_grid.Scan();

        _blds_walls_grid.width = SharedConfig.field_build_zone_width * 4 + 8;
        _blds_walls_grid.depth = SharedConfig.field_build_zone_width * 4 + 8;
        _blds_walls_grid.nodeSize = (float)Config.CELL_SIZE / (float)SharedConfig.field_unit_cells;
        _blds_walls_grid.center = new Vector3(transform.position.x, 0, transform.position.z);
        _blds_walls_grid.UpdateSizeFromWidthDepth();
        _blds_walls_grid.Scan();

        _walls_grid.width = SharedConfig.field_build_zone_width + 2;
        _walls_grid.depth = SharedConfig.field_build_zone_width + 2;
        _walls_grid.nodeSize = Config.CELL_SIZE;
        _walls_grid.center = new Vector3(transform.position.x, 0, transform.position.z);
        _walls_grid.UpdateSizeFromWidthDepth();
        _walls_grid.Scan();

        // The box is 5 cells tall and centred on the walls graph.
        _grid_bounds = new Bounds(_walls_grid.center, new Vector3(_walls_grid.width * _walls_grid.nodeSize, Config.CELL_SIZE * 5,
                                                                  _walls_grid.depth * _walls_grid.nodeSize));
    }

    /// <summary>
    /// The transform is scaled to (w, w, h) and placed at (w/2, 0, h/2), so the field plane spans
    /// world x 0..w and z 0..h. This is what lets LateUpdate turn a hit point into a cell by
    /// dividing by CELL_SIZE.
    /// </summary>
    public void set_size(int width, int height)
    {
        _width = width;
        _height = height;
        float w = _width * Config.CELL_SIZE;
        float h = _height * Config.CELL_SIZE;
        _grid_cells_x = _width / 2 * Config.CELL_SIZE;
        _grid_cells_y = _height / 2 * Config.CELL_SIZE;
        transform.localScale = new Vector3(w, w, h);
        transform.position = new Vector3(w / 2, 0, h / 2);

        change_graph_size(width * SharedConfig.field_unit_cells, height * SharedConfig.field_unit_cells);
    }

    public void set_size(int side)
    {
        set_size(side, side);
    }

    public int width { get { return _width; } }
    public int height { get { return _height; } }

    public virtual void set_tool(string tool_name)
    {
        set_tool(tool_name, null, null);
    }

    /// <summary>
    /// The old tool's process_destroy runs and temporary parents are cleared before the new tool is
    /// built. An unknown name falls through to the same tool as "none", but tool.name still stores
    /// the name that was requested.
    /// </summary>
    public virtual void set_tool(string tool_name, Baseclass sub_tool, Hashtable tool_params = null)
    {
        if (tool != null)
            tool.process_destroy();
		ParentManager.clear_temp();
		
        switch (tool_name)
        {
            case "pointer": tool = new PointerTool(); break;
            case "buy": tool = new BuyTool(); break;
            // The editor buy tool is used in editor mode; otherwise the choice depends on whether
            // the platform is mobile.
            case "nbuy":
                if (Config.mode == StageMode.MODE_EDITOR)
                    tool = new EditorBuyTool();
                else if (!Config.is_mobile)
                    tool = new MBuyTool();
                else
                    tool = new NBuyTool();
                break;
            case "move":  tool = new MoveTool(); break;
            case "nmove": tool = new NMoveTool(); break;
            case "sell": tool = new SellTool(); break;
            case "unit": tool = new UnitPlaceTool(); break;
            case "unit_tool": tool = new UnitTool(); break;
            case "attack_tool":
                tool = new AttackTool();
                break;
            case "clan_attack_tool":
                tool = new ClanAttackTool();
                break;
            case "hero_attack_tool":
                tool = new HeroAttackTool();
                break;
            case "deploy_tool":
                if (Config.mode == StageMode.MODE_EDITOR)
                    tool = new EditorDeployTool();
                else
                    tool = new DeployTool();
                break;
            case "hero_deploy_tool": tool = new HeroDeployTool(); break;
            case "view_user": tool = new ViewUserTool(); break;
            case "scroll":
                if (Config.is_mobile)
                    tool = new MScrollTool();
                else
                    tool = new ScrollTool();
                break;
            case "none":
            default:
                if (Config.mode == StageMode.MODE_EDITOR)
                    tool = new EditorMoveTool();
                else
                    tool = new NMoveTool();
                break;
        }
        // init gets the sub-tool and parameters only after the name has been set.
        tool.name = tool_name;
        tool.init(sub_tool, tool_params);
        
    }

    /// <summary>
    /// Only the field layer is hit, within 1000 units. Subclasses may override it to change how the
    /// pointer maps onto the field.
    /// </summary>
    protected virtual bool ray_to_field(out RaycastHit hit)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        int _field_plane_mask = 1 << Config.FIELD_LAYER;
        return Physics.Raycast(ray, out hit, 1000, _field_plane_mask);
    }
    
    public void lock_field()
    {
        _locked = true;
    }

    public void unlock_field()
    {
        _locked = false;
    }

    public void lock_cam()
    {
        _cam_locked = true;
    }

    public void unlock_cam()
    {
        _cam_locked = false;
    }

    /// <summary>
    /// Pinch zoom. The previous finger positions come from position minus deltaPosition. A
    /// shrinking gap gives a positive difference, so moving the fingers from 200 px apart to 150 px
    /// adds 50 * MOBILE_CAMERA_ZOOM_SPEED to zoom. The caller makes sure exactly two touches exist.
    /// </summary>
    void process_zoom()
    {
        if (_cam_locked)
            return;

        Vector2 cur_dist = Input.GetTouch(0).position - Input.GetTouch(1).position;
        Vector2 prev_dist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);

        float delta_magnitude_diff = (prev_dist.magnitude - cur_dist.magnitude) * Config.MOBILE_CAMERA_ZOOM_SPEED;
        if (delta_magnitude_diff == 0)
            return;

        Config.field_camera.zoom += delta_magnitude_diff;

        _old_touch_count = Input.touchCount;
    }

    /// <summary>
    /// The order each frame: GUI and UI blocking, pinch, hover, press, release or click,
    /// right-click, tool.update, then the camera. Each early return skips all the later steps for
    /// that frame.
    /// </summary>
    public void LateUpdate()
    {
        if (GUIUtility.hotControl != 0)
            return;

        // While the pointer is over a UI collider and the camera is not being dragged, the press
        // state is reset so a release over the UI cannot count as a field click.
        if (EditorApplication.isPlaying && UICamera.lastHit.collider != null && !Config.field_camera.dragging)
        {
            _mouse_down = false;
            _mouse_down_time = 0;
            Config.field_camera.dragging = false;
            tool.process_mouse_under_gui();
            return;
        }

        // Two touches are treated as zoom only; no clicks or moves are routed.
        if (Input.touchCount == 2)
        {
            process_zoom();
            tool.process_zoom();
            return;
        }

        RaycastHit hit;

        // If the ray misses the field, the tool gets -1 for both cell and float coordinates.
        int x = -1;
        int y = -1;
        float realx = -1;
        float realy = -1;
        if (ray_to_field(out hit))
        {
            // Stops a camera drag that the multi-touch left active once a finger has been lifted.
            if (_old_touch_count > 1 && Input.touchCount < _old_touch_count)
                Config.field_camera.dragging = false;

            Vector3 v = hit.point;
            realx = v.x / Config.CELL_SIZE;
            realy = v.z / Config.CELL_SIZE;
            // Truncation gives the cell index; for example a hit at x = 3.7 * CELL_SIZE maps to
            // cell 3.
            x = (int)realx;
            y = (int)realy;
            // Float moves are sent on every frame with a hit; process_move is sent only when the
            // cell changes.
            tool.process_float_move(v.x, v.z);
            if (_old_map_x != x || _old_map_y != y)
            {
                tool.process_move(x, y);
                _old_map_x = x;
                _old_map_y = y;
            }
        }

        // A second press is ignored until the release has been handled.
        if (!_locked && !_mouse_down && Input.GetMouseButtonDown(0))
        {
            _mouse_down = true;
            _mouse_down_time = Time.time;
            tool.process_mouse_down(realx, realy);
        }

        if (!_locked && check_mouse_click(0))
        {
            _mouse_down = false;

            tool.process_mouse_up(realx, realy);

            // Pressed at 10.00 s and released at 10.20 s counts as a click; released at 10.30 s it
            // only sends mouse up. The click is sent twice, once with the integer cell and once
            // with float coordinates.
            if (Time.time - _mouse_down_time < 0.25f)
            {
                tool.process_click(x, y);
                tool.process_click(realx, realy);
            }
        }
        else if (!_locked && check_mouse_click(1))
        {
            tool.process_right_click(x, y);
        }

        tool.update();

        _old_touch_count = Input.touchCount;
        // If the ray missed, hit is the default struct, so the camera gets a zero point.
        if (!_cam_locked)
            process_camera(hit.point);
    }

    /// <summary>
    /// Casts through the middle of the screen and floors the hit to a cell, or returns (-1,-1) when
    /// the field is not hit.
    /// </summary>
    public Vector2 get_current_center_coords()
    {
        RaycastHit hit;

        int x = -1, y = -1;
        Ray raycast = Camera.main.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));
        int _field_plane_mask = 1 << Config.FIELD_LAYER;
        if (Physics.Raycast(raycast, out hit, 1000, _field_plane_mask))
        {
            Vector3 v = hit.point;
            x = (int)Mathf.Floor(v.x / Config.CELL_SIZE);
            y = (int)Mathf.Floor(v.z / Config.CELL_SIZE);
        }

        return new Vector2(x, y);
    }

    /// <summary>
    /// The first test checks the object's footprint at the centre cell; if that fits, the centre is
    /// returned. Otherwise offsets from the centre are walked as a square spiral: (0,0), (1,0),
    /// (1,1), (0,1), (-1,1), (-1,0), (-1,-1), (0,-1), (1,-1), (2,-1)... The first offset where the
    /// object's footprint fits is returned, and the centre is returned when none fits within the
    /// iteration limit.
    /// </summary>
    public Vector2 get_free_position_near_center(BuildingBase _object)
    {
        Vector2 enemy_center = get_current_center_coords();

        if (can_place((int)enemy_center.x, (int)enemy_center.y, _object.width, _object.height, AddObjectDlag.CHECH_BUILD_ZONE))
            return enemy_center;

        int dx = 0, dy = 0, temp = 0, deltax = 0, deltay = -1;
        int square_side = Config.SEARCH_PLACE_SIZE;
        int search_cells = Config.SEARCH_PLACE_SIZE * Config.SEARCH_PLACE_SIZE * Config.CELL_SIZE;
        for (int i = 0; i < search_cells; i++)
        {
            if (-square_side * 0.5f <= dx && dx <= square_side * 0.5f && -square_side * 0.5f <= dy && dy <= square_side * 0.5f)
            {
                Vector2 temp_pos = enemy_center + new Vector2(dx, dy);
                if (can_place((int)temp_pos.x, (int)temp_pos.y, _object.width, _object.height, AddObjectDlag.CHECH_BUILD_ZONE))
                    return temp_pos;
            }
            // Turning points of the spiral. The direction rotates (dx,dy) -> (-dy,dx) and the
            // accepted window grows by one on each turn.
            if ((dx == dy) || (dx < 0) && (dx == -dy) || (dx > 0) && (dx == 1 - dy))
            {
                temp = deltax;
                deltax = -deltay;
                deltay = temp;

                ++square_side;
            }
            dx += deltax;
            dy += deltay;
        }

        return enemy_center;
    }

    private bool _build_coords_locked;
    private int _build_x;
    private int _build_y;
    private int _radius;

    /// <summary>
    /// With radius -1 only the exact cell (x,y) passes the placement checks. Otherwise any cell
    /// within a square of ±radius passes; for example (10,10) with radius 2 accepts 8..12 on both
    /// axes. Either way a cell that passes skips the zone and occupancy checks entirely.
    /// </summary>
    public void lock_build_coords(int x, int y, int radius = -1)
    {
        _build_coords_locked = true;
        _build_x = x;
        _build_y = y;
        _radius = radius;
    }

    public void unlock_build_coords()
    {
        _build_coords_locked = false;
        _radius = -1;
    }

    /// <summary>
    /// A release of the given button; it is virtual so input can be supplied another way.
    /// </summary>
    protected virtual bool check_mouse_click(int index)
    {
        return Input.GetMouseButtonUp(index);
    }

    /// <summary>
    /// The camera drag follows the hit point only when the active tool allows dragging.
    /// </summary>
    protected virtual void process_camera(Vector3 hit_point)
    {
        Config.field_camera.process_camera();
        if (tool.can_drag)
            Config.field_camera.process_drag(hit_point);
    }

    /// <summary>
    /// Pass walkable = false when placing and true when removing. GRID_STORE_WALL drives the
    /// wallbreaker and walls graphs; GRID_STORE_BUILD_WALL drives the build-walls graph.
    /// </summary>
    public void update_graphs(BuildingBase obj, bool walkable)
    {
        Bounds b = obj.bounds;
        if ((obj.grid_store_flag & BuildingBase.GRID_STORE_WALL) != 0)
        {
            List<Pathfinding.Node> nodes = _wallbrakers_grid.GetNodesInArea(b);
            for (int i = 0; i < nodes.Count; i++)
                nodes[i].walkable = walkable;
        }

        if ((obj.grid_store_flag & BuildingBase.GRID_STORE_BUILD_WALL) != 0)
        {
            List<Pathfinding.Node> nodes = _blds_walls_grid.GetNodesInArea(b);
            for (int i = 0; i < nodes.Count; i++)
                nodes[i].walkable = walkable;
        }

        if ((obj.grid_store_flag & BuildingBase.GRID_STORE_WALL) != 0)
        {
            List<Pathfinding.Node> nodes = _walls_grid.GetNodesInArea(b);
            for (int i = 0; i < nodes.Count; i++)
            {
                // On the walls graph a wall never blocks; instead its nodes get a 40000 penalty
                // while it stands. A non-wall makes its nodes unwalkable with no penalty. Removing
                // either gives walkable nodes with penalty 0.
                nodes[i].walkable = obj.is_wall || walkable ? true : false;
                nodes[i].penalty = (uint)(!obj.is_wall || walkable ? 0 : 40000);
            }
        }
    }

    /// <summary>
    /// A cell is cleared only if it still points to obj, so cells that another object has since
    /// taken over are kept.
    /// </summary>
    public void clear_building_grid(BuildingBase obj)
    {
        if (EditorApplication.isPlaying)
        {
            Config.safe_zone_manager.remove_object(obj);
            if (obj.is_wall)
                Config.wall_manager.remove_wall(obj as WallBase);
        }

        for (int i = obj.x; i < obj.x + obj.width; ++i)
        {
            for (int j = obj.y; j < obj.y + obj.height; ++j)
                if (_objects[i * _width + j] == obj)
                    _objects[i * _width + j] = null;
        }
    }

    /// <summary>
    /// Returns false and changes nothing unless obj is the object found at its own anchor cell.
    /// Cells are cleared only when Config.is_player_user() is true; otherwise _objects still points
    /// to obj.
    /// </summary>
    public bool remove_object(BuildingBase obj)
    {
        if (get_object_at(obj.x, obj.y) != obj)
            return false;

        if (Config.is_player_user())
            clear_building_grid(obj);

        _id_to_object.Remove(obj.id);

        if (EditorApplication.isPlaying)
        {
            // Makes the nodes under the footprint walkable again and removes the object from the
            // caches.
            update_graphs(obj, true);
            FieldCacheManager.remove_from_caches(obj);
        }

        if (obj.is_wall)
            Config.wall_manager.remove_wall(obj as WallBase);

        on_field_changed();
        return true;
    }

    /// <summary>
    /// Maps a world position to indices on the build-walls graph, measured from an origin 85 world
    /// units below the half-size. GetNodeAt is called with the z index first.
    /// </summary>
    public Pathfinding.Node get_unit_node_at(Vector3 position)
    {
        float _unit_cell_size = Config.UNIT_CELL_SIZE;

        float unit_grid_bound_x = _grid_cells_x - 85;
        float unit_grid_bound_y = _grid_cells_y - 85;

        int i = (int)((position.x - unit_grid_bound_x) / _unit_cell_size);
        int j = (int)((position.z - unit_grid_bound_y) / _unit_cell_size);

        return _blds_walls_grid.GetNodeAt(j, i);
    }

    /// <summary>
    /// Searches square rings of radius 1 to 24 around the start node. Each ring checks its top and
    /// bottom rows first, then its side columns without the corners. It returns the centre of the
    /// first walkable node, offset by half a unit cell, or Vector3.zero if none is found. The start
    /// node itself is never tested.
    /// </summary>
    public Vector3 get_nearest_empty_point(Vector3 start_point)
    {
        Debug.Log(_grid_cells_x);
        Debug.Log(_grid_cells_x + SharedConfig.field_padding * Config.CELL_SIZE);

        float _unit_cell_size = Config.UNIT_CELL_SIZE;

        float unit_grid_bound_x = _grid_cells_x - 85;
        float unit_grid_bound_y = _grid_cells_y - 85;

        int i = (int)((start_point.x - unit_grid_bound_x) / _unit_cell_size);
        int j = (int)((start_point.z - unit_grid_bound_y) / _unit_cell_size);

        Vector3 offset = new Vector3(_unit_cell_size / 2, 0, _unit_cell_size / 2);
        for (int d = 1; d < 25; d++)
        {
            for (int h = Mathf.Max(i - d, 0); h <= Mathf.Min(i + d, _grid_cells_x - 1); h++)
            {
                Pathfinding.Node node = get_unit_node_in_grid(j - d, h);
                if (node != null && node.walkable)
                {
                    Vector3 ans = new Vector3(h * _unit_cell_size + unit_grid_bound_x, 0, (j - d) * _unit_cell_size + unit_grid_bound_y) + offset;
                    return ans;
                }

                node = get_unit_node_in_grid(j + d, h);
                if (node != null && node.walkable)
                {
                    Vector3 ans = new Vector3(h * _unit_cell_size + unit_grid_bound_x, 0, (j + d) * _unit_cell_size + unit_grid_bound_y) + offset;
                    return ans;
                }
            }

            for (int w = Mathf.Max(j - d + 1, 0); w <= Mathf.Min(j + d - 1, _grid_cells_y - 1); w++)
            {
                Pathfinding.Node node = get_unit_node_in_grid(w, i + d);
                if (node != null && node.walkable)
                {
                    Vector3 ans = new Vector3((i + d) * _unit_cell_size + unit_grid_bound_x, 0, w * _unit_cell_size + unit_grid_bound_y) + offset;
                    return ans;
                }

                node = get_unit_node_in_grid(w, i - d);
                if (node != null && node.walkable)
                {
                    Vector3 ans = new Vector3((i - d) * _unit_cell_size + unit_grid_bound_x, 0, w * _unit_cell_size + unit_grid_bound_y) + offset;
                    return ans;
                }
            }
        }

        return Vector3.zero;
    }

    private Pathfinding.Node get_unit_node_in_grid(int a, int b)
    {
        if (a < 0 || b < 0 || a >= _blds_walls_grid.depth || b >= _blds_walls_grid.width)
            return null;
        return _blds_walls_grid.GetNodeAt(a, b);
    }

    /// <summary>
    /// Registers every defender and natural object with the replay manager and records event 15 for
    /// each.
    /// </summary>
    public void update_recordable_objects()
    {
        LightListNode<ObjectBase> current_node = Config.object_manager.defenders.First;

        while(current_node != null)
        {
            MonoSingleton<ReplayManager>.Instance.register_object_replay(current_node.Item);
            current_node.Item.records_event(new ReplayEvent(15, null));
            current_node = current_node.Next;
        }

        current_node = Config.object_manager.naturals.First;

        while (current_node != null)
        {
            MonoSingleton<ReplayManager>.Instance.register_object_replay(current_node.Item);
            current_node.Item.records_event(new ReplayEvent(15, null));
            current_node = current_node.Next;
        }
    }

    /// <summary>
    /// Nature objects are always checked against the play zone unless the add is forced.
    /// </summary>
    public bool add_bld_object(BuildingBase obj, AddObjectDlag add_flag = 0)
    {
        if (obj as NatureObjectBase != null && add_flag != AddObjectDlag.FORCE_ADD)
            add_flag = AddObjectDlag.CHECH_PLAY_ZONE;

        if (!can_place(obj, add_flag))
            return false;

        // True when this id already maps to this same object; the object is then not added to the
        // caches again.
        bool moving_to_field = _id_to_object.ContainsKey(obj.id) && _id_to_object[obj.id] == obj;

        ParentManager.set_objects_parent(obj.transform);

        obj.load_prefab();
        obj.init();
        // Cells are written without checking what was there, so a forced add replaces earlier
        // occupants in _objects.
        for (int i = obj.x; i < obj.x + obj.width; ++i)
        {
            for (int j = obj.y; j < obj.y + obj.height; ++j)
                _objects[i * _width + j] = obj;
        }

        _id_to_object[obj.id] = obj;

        if (EditorApplication.isPlaying)
        {
            // A hidden object on another user's field is skipped here: it does not block paths and
            // is not counted or managed.
            if (Config.is_player_user() || !obj.is_hidden())
            {
                update_graphs(obj, false);
                if (!obj.is_wall && !obj.is_natural)
                    DestructionManager.add_building();
                Config.object_manager.add(obj);
            }

            Config.safe_zone_manager.add_object(obj);

            if (obj.is_hq)
                LimitationManager.hq = obj as HeadquarterBase;

            if (!moving_to_field)
                FieldCacheManager.add_to_caches(obj);

            if (obj.is_upgrading)
                WorkerManager.AddWorkerToStage(obj);
        }

        // Only walls with a positive id are registered with the wall manager and lock their
        // grid-zone cell.
        if (obj.is_wall && obj.id > 0)
        {
            Config.wall_manager.add_wall(obj as WallBase);
            grid_zones.lock_cell(obj.object_transform.position);
        }

        if (obj.id < 0 && !obj.is_bonus)
            fake_objects.Add(obj);

        on_field_changed();
        return true;
    }

    /// <summary>
    /// Needs no position check: units are kept out of _objects, so only the id map and defender
    /// list change.
    /// </summary>
    public bool remove_object(UnitBase obj)
    {
        _id_to_object.Remove(obj.id);
        Config.object_manager.remove_from_defenders(obj);

        on_field_changed();
        return true;
    }

    public bool remove_object(ObjectBase obj)
    {
        if (obj as UnitBase != null)
            return remove_object(obj as UnitBase);

        return remove_object(obj as BuildingBase);
    }

    public bool add_object(ObjectBase obj, AddObjectDlag add_flag = 0)
    {
        if (obj as UnitBase != null)
            return add_unit_object(obj as UnitBase, add_flag);

        return add_bld_object(obj as BuildingBase, add_flag);
    }

    public void play_deploy_effect(Vector3 pos)
    {
        var effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/deploy_effect", 0.6f);
        effect.cachedTransform.position = pos;
    }

    /// <summary>
    /// A level_override of -1 keeps the unit's current level. The unit is registered for replay and
    /// records event 14 now, and it joins the field 0.3 s later through wait_deploy.
    /// </summary>
    public void deploy_unit(UnitBase obj, int level_override = -1)
    {
        play_deploy_effect(obj.object_transform.position);
        obj.play_deploy_sound();
        
        if (level_override != -1)
            obj.level = level_override;
        MonoSingleton<ReplayManager>.Instance.register_object_replay(obj);
        obj.records_event(new ReplayEvent(14, null));

        StartCoroutine(wait_deploy(obj));
    }

    /// <summary>
    /// The deploy sound plays only while TutorialManager.sound_played is false. The unit is not
    /// registered for replay here, although wait_deploy still records event 15.
    /// </summary>
    public void tutorial_deploy_unit(UnitBase obj, int level_override = -1)
    {
        play_deploy_effect(obj.object_transform.position);
        if(!TutorialManager.sound_played)
        {
            obj.play_deploy_sound();
            TutorialManager.sound_played = true;
        }
            
        
        if (level_override != -1)
            obj.level = level_override;

        StartCoroutine(wait_deploy(obj));
    }

    private IEnumerator wait_deploy(UnitBase obj)
    {
        yield return new WaitForSeconds(0.3f);
        obj.records_event(new ReplayEvent(15, null));
        // CHECH_BUILD_ZONE is not 0, so add_unit_object skips its placement check and this add
        // always succeeds.
        add_unit_object(obj, AddObjectDlag.CHECH_BUILD_ZONE);
    }

    /// <summary>
    /// Only add_flag 0 tests placement, using a 1x1 play-zone check; any other flag adds the unit
    /// without a check.
    /// </summary>
    public bool add_unit_object(UnitBase obj, AddObjectDlag add_flag = 0)
    {
        if (add_flag == 0 && !can_place(obj))
            return false;

        ParentManager.set_objects_parent(obj.transform);

        obj.load_prefab();
        obj.init();

        if (Config.mode == StageMode.MODE_EDITOR)
            _id_to_object[obj.id] = obj;

        if (EditorApplication.isPlaying)
        {
            Config.object_manager.add(obj);
            MonoSingleton<BuffManager>.Instance.apply_effects_to_obj(obj);
        }

        on_field_changed();
        return true;
    }

    /// <summary>
    /// Called after every add and removal; override it to react to changes.
    /// </summary>
    virtual protected void on_field_changed()
    {

    }

    /// <summary>
    /// Returns the first object with a positive id and the given item name, in dictionary
    /// enumeration order, or null.
    /// </summary>
    public ObjectBase get_object_buy_item_name(string item_name)
    {
        foreach (var i in _id_to_object)
        {
            if (i.Value.id > 0 && i.Value.base_class.item_name == item_name)
                return i.Value;
        }

        return null;
    }

    public bool can_place(BuildingBase obj, AddObjectDlag add_flag = 0)
    {
        return can_place(obj.x, obj.y, obj.width, obj.height, add_flag);
    }

    public bool can_place(UnitBase obj)
    {
        return can_place(obj.x, obj.y, AddObjectDlag.CHECH_PLAY_ZONE);
    }

    /// <summary>
    /// Checks run in this order: a forced add always passes; in battle and preview modes a trap at
    /// the anchor cell passes; locked coordinates decide on their own; then the zone check and the
    /// occupancy check.
    /// </summary>
    public bool can_place(int x, int y, int w, int h, AddObjectDlag add_flag = 0)
    {
        if (add_flag == AddObjectDlag.FORCE_ADD)
            return true;
        if (mode_attacking())
        {
            BuildingBase temp_b = get_object_at(x, y);
            if (temp_b != null && temp_b.base_class.tag.Contains("trap"))
                return true;
        }
        if (_build_coords_locked)
        {
            if (_radius == -1)
                return (x == _build_x && y == _build_y);
            else
            {
                if (x > _build_x + _radius || x < _build_x - _radius || y > _build_y + _radius || y < _build_y - _radius)
                    return false;
                return true;
            }
        }

        // Flag 0 checks the build zone and CHECH_PLAY_ZONE checks the play area. Any other flag,
        // including CHECH_BUILD_ZONE, skips both zone checks.
        if (add_flag == 0)
        {
            if (!_build_bounds.contains(x, y, w, h))
                return false;
        }
        else if (add_flag == AddObjectDlag.CHECH_PLAY_ZONE)
        {
            if (!_play_area_bounds.contains(x, y, w, h))
                return false;
        }

        // The world position of the lower corner of the anchor cell, used to test the occupants'
        // bounds below.
        Vector3 pos = new Vector3(x, 0, y) * Config.CELL_SIZE;

        for (int i = x; i < x + w; ++i)
        {
            for (int j = y; j < y + h; ++j)
            {
                ObjectBase temp_obj = _objects[i * _width + j] as ObjectBase;
                if (temp_obj != null)
                {
					// With flag 0 any occupied cell rejects the placement. With other flags an
					// occupant rejects it only if it is natural, a bonus, or its bounds contain
					// the anchor corner, so such placements may overlap other buildings.
					if (temp_obj.bounds.Contains(pos)
					    || add_flag == 0 
					    || temp_obj.is_natural 
					    || temp_obj as BonusObjectBase != null)
					    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Floors the float coordinates to pick a cell for the play-area and occupancy checks. The
    /// locked-coordinate check compares the raw floats, so with radius -1 x = 10.5 never equals a
    /// locked x of 10.
    /// </summary>
    public bool can_place_deploy_unit(float x, float y)
    {
        int floor_x = Mathf.FloorToInt(x);
        int floor_y = Mathf.FloorToInt(y);
        if (!_play_area_bounds.contains(floor_x, floor_y, 1, 1))
            return false;

        if (_build_coords_locked)
        {
            if (_radius == -1)
                return (x == _build_x && y == _build_y);
            else
            {
                if (x > _build_x + _radius || x < _build_x - _radius || y > _build_y + _radius || y < _build_y - _radius)
                    return false;
                return true;
            }
        }

        Vector3 pos = new Vector3(x, 0, y) * Config.CELL_SIZE;

        for (int i = floor_x; i < floor_x + 1; ++i)
        {
            for (int j = floor_y; j < floor_y + 1; ++j)
            {
                ObjectBase temp_obj = _objects[i * _width + j] as ObjectBase;
                if (temp_obj != null)
                {
                    // Only the cell under the point is checked, and it rejects only when the
                    // occupant's bounds contain that exact world point.
                    if (temp_obj.bounds.Contains(pos))
                        return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Same zone and lock rules as deploy, without any occupancy check.
    /// </summary>
    public bool can_place_scroll(float x, float y)
    {
        int floor_x = Mathf.FloorToInt(x);
        int floor_y = Mathf.FloorToInt(y);
        if (!_play_area_bounds.contains(floor_x, floor_y, 1, 1))
            return false;

        if (_build_coords_locked)
        {
            if (_radius == -1)
                return (x == _build_x && y == _build_y);
            else
            {
                if (x > _build_x + _radius || x < _build_x - _radius || y > _build_y + _radius || y < _build_y - _radius)
                    return false;
                return true;
            }
        }

        return true;
    }

    public bool can_place(int x, int y, AddObjectDlag add_flag = 0)
    {
        return can_place(x, y, 1, 1, add_flag);
    }

    /// <summary>
    /// Clamps x to 0.._width and y to 0.._height, both bounds included. Unity's object truth test
    /// treats destroyed objects as missing.
    /// </summary>
    public BuildingBase get_object_at(int x, int y, bool search_nearest = false)
    {
        x = Mathf.Clamp(x, 0, _width);
        y = Mathf.Clamp(y, 0, _height);
        BuildingBase temp = _objects[x * _width + y] as BuildingBase;

        // On mobile, when nothing is at the cell, any building in the four neighbouring cells is
        // accepted. The diagonal cells and the cells two steps away are accepted only for small
        // objects.
        if (Config.is_mobile && search_nearest && !temp)
        {
            temp = _objects[x * _width + Mathf.Max(y-1, 0)] as BuildingBase;
            if (temp)
                return temp;
            temp = _objects[x * _width + Mathf.Min(y+1, _width)] as BuildingBase;
            if (temp)
                return temp;
            temp = _objects[Mathf.Max(x - 1, 0) * _width + y] as BuildingBase;
            if (temp)
                return temp;
            temp = _objects[Mathf.Min(x + 1, _width) * _width + y] as BuildingBase;
            if (temp)
                return temp;


            temp = _objects[Mathf.Max(x - 1, 0) * _width + Mathf.Max(y - 1, 0)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[Mathf.Min(x + 1, _width) * _width + Mathf.Max(y - 1, 0)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[Mathf.Max(x - 1, 0) * _width + Mathf.Min(y + 1, _width)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[Mathf.Min(x + 1, _width) * _width + Mathf.Min(y + 1, _width)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;


            temp = _objects[x * _width + Mathf.Max(y - 2, 0)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[x * _width + Mathf.Min(y + 2, _width)] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[Mathf.Max(x - 2, 0) * _width + y] as BuildingBase;
            if (temp != null && temp.is_small_object)
                return temp;
            temp = _objects[Mathf.Min(x + 2, _width) * _width + y] as BuildingBase;    
            if (temp != null && temp.is_small_object)
                return temp;

        }
        return temp;
    }

    /// <summary>
    /// Casts through every layer and returns the first hit, in array order, whose collider carries
    /// a UnitBase.
    /// </summary>
    public UnitBase get_unit_at_mouse()
    {
        Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
        var hits = Physics.RaycastAll(r);
        if (hits.Length == 0)
            return null;
        foreach (var hit in hits)
        {
            ObjectBase obj = hit.collider.GetComponent<ObjectBase>();
            if (obj == null)
                continue;
            if (obj as UnitBase != null)
                return obj as UnitBase;
        }

        return null;
    }

    public Vector3 field_position
    {
        get
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Draws red grid lines across the field that stay for 1000 seconds.
    /// </summary>
    private void debug_draw_wire()
    {
        for (int i = 0; i < _width; ++i)
        {
            Vector3 v1 = field_position;
            v1.x = i * Config.CELL_SIZE; v1.y = 0;

            Vector3 v2 = transform.position;
            v2.x = i * Config.CELL_SIZE; v2.z = _height * Config.CELL_SIZE; v2.y = 0;

            Debug.DrawLine(v1, v2, Color.red, 1000);
        }
        for (int i = 0; i < _height; ++i)
        {
            Vector3 v1 = field_position;
            v1.z = i * Config.CELL_SIZE; v1.y = 0;

            Vector3 v2 = transform.position;
            v2.z = i * Config.CELL_SIZE;
            v2.x = _width * Config.CELL_SIZE;
            v2.y = 0;

            Debug.DrawLine(v1, v2, Color.red, 1000);
        }
    }

    private void debug_add_test_build()
    {

    }

    //-----------------------------
    // Json
    //-----------------------------

	public string to_json()
	{
        Hashtable json_data = new Hashtable();
        // The hash is wrapped under the "field" key, which is the shape from_json and from_obj
        // read.
        json_data["field"] = to_hash(true);
        return MiniJsonExtensions.toJson(json_data);
	}

    /// <summary>
    /// Width and height come from SharedConfig, not from _width/_height. The content list is filled
    /// only when all is true, and then holds every entry of the id map.
    /// </summary>
    public Hashtable to_hash(bool all)
    {
        Hashtable table = new Hashtable();
        table["width"] = SharedConfig.field_width;
        table["height"] = SharedConfig.field_height;
        table["content"] = new ArrayList();

        if (all)
        {
            table["all"] = true;

            ArrayList content = table["content"] as ArrayList;

            foreach (var i in _id_to_object)
                content.Add(i.Value.to_hash());
        }

        return table;
    }

	public void from_json(string str)
	{
        Hashtable table = MiniJsonExtensions.hashtableFromJson(str);
        ((Hashtable)table["field"])["all"] = true;
        from_obj(table);
	}

	/// <summary>
	/// A full load clears everything, so every entry creates a new object. A partial load patches
	/// in place: an entry whose id matches a live object of the same class reuses it, and a
	/// "remove" key deletes it. Failed class lookups are collected in error.
	/// </summary>
	public void from_obj(Hashtable obj)
	{
        if (obj["field"] == null)
            return;

        bool all = RtsHash.is_all_field(obj);
        if (all)
        {
            _max_id = 0;

            MonoSingleton<AttackManager>.Instance.Clear();

            clear_field();

            // View and preview sessions get the read-only view tool; every other session gets the
            // default tool.
            if (Config.current_user.is_view_user || Config.mode == StageMode.MODE_PVE_PREVIEW || Config.mode == StageMode.MODE_PVP_PREVIEW)
                set_tool("view_user");
            else
                set_tool("none");


            DestructionManager.reset();
        }

        string error = string.Empty;

        if (all && Config.app_user != null)
        {
            WorkerManager.Reset();
        }

        for (int i = 0; i < RtsHash.field_content(obj).Count; ++i)
        {
            Hashtable j = RtsHash.field_content(obj)[i] as Hashtable;

            ObjectBase temp_obj = null;
            if (j.ContainsKey("id"))
            {
                // Parsed through ToString so that any numeric type the JSON parser produced is
                // accepted.
                int id = int.Parse(j["id"].ToString());
                temp_obj = (_id_to_object.ContainsKey(id)) ? _id_to_object[id] : null;
            }
            var _baseclass = ObjectBase.class_baseclass_from_name(j["class"].ToString());
            if (_baseclass == null)
            {
                error += j["class"].ToString() + " at (" + int.Parse(j["x"].ToString()) + ", " + int.Parse(j["y"].ToString()) + ") is failed to load\n";
                continue;
            }

            // The class under this id has changed, so the old object is destroyed and a fresh
            // instance is built.
            if (temp_obj != null && temp_obj.base_class.item_name != _baseclass.item_name)
            {
                temp_obj.suicide();
                temp_obj = null;
            }

            bool _new = false;
            if (temp_obj == null)
            {
                temp_obj = _baseclass.get_new_instance();
                _new = true;
            }
            else
                remove_object(temp_obj);

            if (temp_obj != null)
            {
                if (j.ContainsKey("remove"))
                {
                    temp_obj.suicide();
                    continue;
                }

                if (_new)
                    temp_obj.reset_tick_timer();
                temp_obj.from_json_data(j);

                // Uses the position just loaded. A negative-id placeholder at the new anchor cell
                // is destroyed before the real object goes there.
                BuildingBase old_bld = get_object_at(temp_obj.x, temp_obj.y);
                if (old_bld && old_bld.id < 0)
                    old_bld.suicide();

                // The add is forced, so it succeeds whatever the position.
                if (!add_object(temp_obj, AddObjectDlag.FORCE_ADD))
                {
                    temp_obj.suicide();
                }
                else if (!all && can_start_building_on_the_edge_tutorial(temp_obj))
                {
                    TutorialManager.start_single_task(new BuildingOnTheEdgeTask(temp_obj));
                }

                _max_id = Mathf.Max(_max_id, temp_obj.id);
            }
            else
                error += j["class"].ToString() + " at (" + int.Parse(j["x"].ToString()) + ", " + int.Parse(j["y"].ToString()) + ") is failed to load\n";
        }

        if (all)
        {
            // Destruction totals and grid zones are recomputed once, after all entries are placed.
            if (EditorApplication.isPlaying)
            {
                DestructionManager.recalc();
                grid_zones.analize_zones();
            }

            if (EditorApplication.isPlaying && !Config.is_player_user() && !Config.current_user.is_view_user)
                Config.safe_zone_manager.show();
        }
	}

	public int max_id { get { return _max_id; } }
	
    public void clear_fake_objects()
    {
        Debug.Log("CLEAR");
        foreach (var i in fake_objects)
            i.suicide();
        fake_objects.Clear();
    }

    /// <summary>
    /// The tool is replaced before storage is dropped, so the old tool's process_destroy still sees
    /// the objects. set_size at the end rescans the graphs, which clears all walkability changes
    /// made by update_graphs.
    /// </summary>
    public void clear_field()
    {
        set_tool("none");
        if (EditorApplication.isPlaying)
        {
            Config.object_manager.clear();
            Config.safe_zone_manager.clear();
            FieldCacheManager.clear();
            ChargeManager.reset();
        }
		Config.wall_manager.clear();
        Config.shadow_manager.Clear();
        Config.substrate_manager.Clear();
        _objects = new Hashtable();
        grid_zones.clear();
        _id_to_object = new Dictionary<int, ObjectBase>();

        set_size(SharedConfig.field_width, SharedConfig.field_height);
        ParentManager.clear_objects();
    }

    /// <summary>
    /// Candidates are barracks, then factories, each sorted by level and then id; the sort reorders
    /// the cache lists in place. Upgrading buildings are skipped. The result is the first building
    /// of the same class with a larger id, or of a higher class id. Otherwise it wraps to the first
    /// candidate, unless that is the current id. Example: barracks with ids 3 and 7 of one class,
    /// current id 7: neither matches, so id 3 is returned.
    /// </summary>
    public ObjectBase get_next_production_building(Baseclass _base_class, int id)
    {
        ObjectBase return_object = null;

        List<ObjectBase> candidates = new List<ObjectBase>();
        List<ObjectBase> cache_barraks = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "barraks");
        List<ObjectBase> cache_factory = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "factory");

        if (cache_barraks != null)
            candidates.AddRange(sort_next_production_building(cache_barraks));
        if (cache_factory != null)
            candidates.AddRange(sort_next_production_building(cache_factory));

        foreach (var b in candidates)
        {
            if ((b as BuildingBase).is_upgrading)
                continue;
            if (b.base_class.class_id == _base_class.class_id && b.id > id)
                return b;

            if (b.base_class.class_id > _base_class.class_id)
                return b;
            if (return_object == null)
                return_object = b as BuildingBase;
        }

        if (return_object && return_object.id != id)
            return return_object;

        return null;
    }

    /// <summary>
    /// Factories come first, each group sorted by level from high to low. A lower class id, or the
    /// same class with a larger id, returns at once; otherwise it wraps to the first candidate as
    /// in the next-building search.
    /// </summary>
    public ObjectBase get_prev_production_building(Baseclass _base_class, int id)
    {
        ObjectBase return_object = null;

        List<ObjectBase> candidates = new List<ObjectBase>();
        List<ObjectBase> cache_barraks = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "barraks");
        List<ObjectBase> cache_factory = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "factory");

        if (cache_factory != null)
            candidates.AddRange(sort_prev_production_building(cache_factory));
        if (cache_barraks != null)
            candidates.AddRange(sort_prev_production_building(cache_barraks));

        foreach (var b in candidates)
        {
            if ((b as BuildingBase).is_upgrading)
                continue;
            if (b.base_class.class_id == _base_class.class_id && b.id > id)
                return b;
            if (b.base_class.class_id < _base_class.class_id)
                return b;
            if (return_object == null)
                return_object = b as BuildingBase;
        }

        if (return_object && return_object.id != id)
            return return_object;

        return null;
    }

    /// <summary>
    /// Enables friend pick on the first count extractors: a count of 2 with 5 extractors enables
    /// two. A count of 0 or less never reaches 0 after decrementing, so it enables them all.
    /// </summary>
    public void add_friends_extractors_bonuses(int count)
    {
        List<ObjectBase> cache_extractors = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "extractor");

        if (cache_extractors == null || cache_extractors.Count == 0)
            return;

        for (int i = 0; i < cache_extractors.Count; i++)
        {
            if (cache_extractors[i] as ExtractorBase != null)
            {
                (cache_extractors[i] as ExtractorBase).enable_friend_pick();
                count--;

                if (count == 0)
                    return;
            }
        }
    }

    /// <summary>
    /// The HQ base class is found by race, the "hg" tag and the HQ level. Its "_limitations" table
    /// maps cache tags to maximum counts, and the first tag over its limit queues
    /// "fix_field_objects" and returns without the capacity check. Otherwise the capacities of "hg"
    /// and "storage" objects are summed, and a mismatch with max_money queues "fix_capacity".
    /// </summary>
    public void analize_blds_count()
    {
        int hq_level = (int)Config.app_user.hq_level;
        Baseclass hq_base = null;
        foreach(DictionaryEntry entry in Shoppables.id_to_baseclass)
        {
            Baseclass _b = entry.Value as Baseclass;
            if (_b.race == Config.app_user.race && _b.tag == "hg" && _b.level == hq_level)
            {
                hq_base = _b;
                break;
            }
        }

        if (hq_base != null)
        {
            Hashtable table = hq_base.get_param<Hashtable>("_limitations");

            foreach (DictionaryEntry j in table)
            {
                string _key = j.Key.ToString();
                int max_count = int.Parse(j.Value.ToString());
                List<ObjectBase> cache = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, _key);
                if (cache != null && cache.Count > max_count)
                {
                    Config.request_queue.add_queued_command("fix_field_objects", null, null, null);
                    return;
                }
            }
        }


        int capacity = 0;
        foreach (var i in _id_to_object)
            if (i.Value.base_class.tag == "hg"
                || i.Value.base_class.tag == "storage")
                capacity += i.Value.base_class.capacity;

        if (Config.app_user.max_money != capacity)
            Config.request_queue.add_queued_command("fix_capacity", null, null, null);
    }

    /// <summary>
    /// Grows the footprint by one cell on each side; if that ring leaves the build zone, the object
    /// touches its edge.
    /// </summary>
    public bool is_on_the_edge_of_building_zone(ObjectBase obj)
    {
        return !_build_bounds.contains(obj.x - 1, obj.y - 1, obj.width + 2, obj.height + 2);
    }

    public bool is_it_trash(string objTag)
    {
        return objTag == "ny_spruce" ||
                   objTag == "prop" ||
                   objTag == "decor";
    }

    /// <summary>
    /// True only while the tutorial's flag bit is clear, and only for a non-wall building on the
    /// zone edge whose tag is not a trash tag.
    /// </summary>
    public bool can_start_building_on_the_edge_tutorial(ObjectBase field_object)
    {
        return  ((Config.app_user.tutorial_flag & SharedConfig.tutorial_building_on_the_edge_flag) == 0 && 
                    field_object.is_building && 
                    is_on_the_edge_of_building_zone(field_object) &&
                    !field_object.is_wall &&
                    !is_it_trash(field_object.base_class.tag));
    }

    /// <summary>
    /// The battle and preview modes, in which traps do not block placement.
    /// </summary>
    private bool mode_attacking()
    {
        return Config.mode == StageMode.MODE_PVE_BATTLE || 
               Config.mode == StageMode.MODE_PVP_BATTLE ||
               Config.mode == StageMode.MODE_PVP_PREVIEW ||
               Config.mode == StageMode.MODE_PVE_PREVIEW;        
    }

    /// <summary>
    /// Sorts by level from low to high, then by id from low to high. It sorts the given list in
    /// place and returns the same list.
    /// </summary>
    private List<ObjectBase> sort_next_production_building(List<ObjectBase> current)
    {
        current.Sort(delegate(ObjectBase a, ObjectBase b)
        {
            if (a.base_class.level > b.base_class.level)
                return 1;
            else if (a.base_class.level < b.base_class.level)
                return -1;
            else if (a.base_class.level == b.base_class.level)
            {
                if (a.id < b.id)
                    return -1;
                else
                    return 1;
            }

            return 0;
        });

        return current;
    }

    /// <summary>
    /// Sorts by level from high to low, then by id from low to high, in place.
    /// </summary>
    private List<ObjectBase> sort_prev_production_building(List<ObjectBase> current)
    {
        current.Sort(delegate(ObjectBase a, ObjectBase b)
        {
            if (a.base_class.level > b.base_class.level)
                return -1;
            else if (a.base_class.level < b.base_class.level)
                return 1;
            else if (a.base_class.level == b.base_class.level)
            {
                if (a.id < b.id)
                    return -1;
                else
                    return 1;
            }

            return 0;
        });

        return current;
    }

    /// <summary>
    /// Moves the camera over 1.5 s to the first cached barracks, at height 0.4, and shows a
    /// tutorial arrow on it.
    /// </summary>
    public void highlight_barraks()
    {
        List<ObjectBase> objs = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "barraks");
        if (objs != null && objs.Count > 0)
        {
            Vector3 obj_position = objs[0].object_transform.position;
            obj_position.y = 0.4f;
            Config.field_camera.animate_move_as_sequence(obj_position, 1.5f);
            TutorialManager.show_arrow_for(objs[0].gameObject, 0f, 50f, -90f, 2f);
        }
    }

    /// <summary>
    /// The point must lie in the footprint grown by drag_radius_mob on each side, with the low edge
    /// included and the high edge excluded. For x = 10, width 2 and radius 1, that is 9 &lt;= x
    /// &lt; 13.
    /// </summary>
    public bool drag_in_radius(float x, float y, ObjectBase obj)
    {
        return (x >= obj.x - SharedConfig.drag_radius_mob &&
                x <  obj.x + SharedConfig.drag_radius_mob + obj.width &&
                y >= obj.y - SharedConfig.drag_radius_mob &&
                y <  obj.y + SharedConfig.drag_radius_mob + obj.height);
    }
}
