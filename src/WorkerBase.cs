/*
 * Handles a worker unit that walks to a target building and plays its work animation there. The
 * target setter caches the target's position and footprint, and process_move uses them to detect
 * arrival or restart movement. A worker with is_working false is deactivated and removed from the
 * stage on arrival.
 */
using UnityEngine;
using ActionKit;
using Pathfinding;

public class WorkerBase : UnitBase {

    public bool is_added_to_stage;

    public bool is_working = true;

    public bool is_in_way = false;

    private Vector3 _end_path = Vector3.zero;

    //=========== POS CHANGE ============//
    //=========== POS CHANGE ============//
    public void startBuilding()
    {
        stop(true);
        set_position(target.x, target.y);
        transform.Rotate(new Vector3(0,target.y,0));
        start_attack_animation();
    }

    //=========== POS CHANGE ============//

    private ObjectBase _target;

    private int _target_width;
    private int _target_height;

	public ObjectBase target {
		get { return _target; }
		set {
            // Clearing the target resets the cached end point and footprint to zero.
            if (value == null)
            {
                _end_path = Vector3.zero;
                _target_width = 0;
                _target_height = 0;
            }
            else
            {
                _end_path = value.transform.position;
                _target_width = value.width;
                _target_height = value.height;
            }
			_target = value;
		}
	}
	
	protected override void process_move() {
		base.process_move ();

		if( is_dead || _current_waypoint == 0 || !is_in_way)
			return;

		if (_path == null) {
			// With no path and still more than 6 units beyond both footprint sizes, movement is
			// restarted.
			if ((transform.position - _end_path).magnitude - _target_width > 6 &&
			    (transform.position - _end_path).magnitude - _target_height > 6) {
				StartMoving ();
				return;
			}
		}

	    // Arrival needs the path to be passed or just one footprint size within 6; with width 3,
	    // height 1 and distance 8, 8 - 3 = 5 is under 6, so the worker stops.
	    if ((_path != null && _current_waypoint > _path.vectorPath.Count)  || 
			(transform.position - _end_path).magnitude - _target_width < 6 ||
			(transform.position - _end_path).magnitude - _target_height < 6) {

				stop (true);
				is_in_way = false;
				start_attack_animation();

		        if (!is_working)
		        {
                    deactivate();
                    WorkerManager.RemoveWorkerFromStage(this);
		        }
		}
	}

	#region Ground
	public void StartMoving()
	{
        is_in_way = true;
	    go_to(_target, false);
	}

    
    #endregion

    protected override void add_ai() {
		_ai = new WorkerAI (this);
		_use_teleport = true;
    }

    protected override bool is_fake {
        get {
            return true;
        }
    }

    // Инструменты
    public override bool execute_tool(){ return false; }
    public override bool execute_view_tool(){ return false; }

}
