/*
 * Moves a field unit along A* paths and drives its animation, death, selection, minimap and replay
 * behaviour. A move request goes through a two-pass search: go_to searches with the walls mask,
 * on_path_complete hands that result to analize_path, and the point it picks is searched again
 * with the buildings-and-walls mask before the path is stored in _path. process_move then steps
 * the unit along _path each fixed update. _path_step and _current_path_uid are shared by every
 * search: a new request is refused unless the phase is IDLE, and Seeker results whose ID differs
 * from the pending one are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;


public class UnitBase : ObjectBase
{
	protected UnitAnimation	 _animation_controler;
	
	protected GameObject	 _selection;

	protected bool			 _use_teleport = false;


	

	/// <summary>
	/// Seeker runs the searches; _path is the route being walked, and null means the unit is
	/// standing still.
	/// </summary>
	protected Seeker _seeker;
	protected Path _path;
	protected Path _temp_path;


	protected float _next_waypoint_distance = 1.0f;
	public float next_waypoint_distance {
		get { return _next_waypoint_distance;}
		set
		{
			_next_waypoint_distance = value;
			_sqr_next_waypoint_distance = _next_waypoint_distance * _next_waypoint_distance;
		}
	}
	/// <summary>
	/// Cached square of _next_waypoint_distance, so waypoint checks can compare squared lengths;
	/// the setter and on_init keep it in step.
	/// </summary>
	protected float _sqr_next_waypoint_distance;
	protected int _current_waypoint;
	protected bool _need_fix_wall_path;

	/// <summary>
	/// Search phase: IDLE, TEST_PATH, SEARCH_WALLS (first pass) or SEARCH_PATH (second pass); it is
	/// back at IDLE once a result is final or fails.
	/// </summary>
	protected PathPhase _path_step;

	/// <summary>
	/// ID of the search whose result is still awaited; stop and reset_path set it to 0 so late
	/// results are ignored.
	/// </summary>
	protected ushort _current_path_uid;
	/// <summary>
	/// Position the next search starts from: the last waypoint reached, the spawn cell, or the
	/// grid-bounds entry point.
	/// </summary>
	protected Vector3 _current_path_position;

	public override bool is_moving 
	{
		get { return !(_path == null); }
	}

	public override bool disable_ai
	{
		get { return _force_move || _replay_mode; }
	}

	private bool _in_in_search = false;
	private bool _force_move = false;

	/// <summary>
	/// Flags set during a search that tell on_path_complete to patch the finished path with _end,
	/// _teleport or the real start position.
	/// </summary>
	private bool _add_end = false;
	private bool _add_teleport = false;
	private bool _add_start = false;
	private Vector3 _end;
	private Vector3 _teleport;
	private Vector3 _start;


	

	/// <summary>
	/// Skips the Seeker and walks straight to end; the path is the current position plus end, and
	/// walking begins at index 1.
	/// </summary>
	public void go_to_without_pathfinding(Vector3 end)
	{
		if(_animation_controler != null)
			_animation_controler.play_walk(1.0f);

		_current_waypoint = 1;
		_path = new ABPath ();
		_path.vectorPath = new List<Vector3>(2){ object_transform.position, end };
	}
	


	

	/// <summary>
	/// Ignored while any search is pending; force sets _force_move, which makes disable_ai true
	/// until stop.
	/// </summary>
	public virtual void go_to(Vector3 end, bool force = false)
	{
		if(_path_step != PathPhase.IDLE)
			return;

		_path_step = PathPhase.SEARCH_WALLS;
		_force_move = force;
		search_path(end, Config.field.grid_walls_mask);
	}

	public virtual void go_to(ObjectBase target, bool force = false)
	{
		if(_path_step != PathPhase.IDLE)
			return;
		if(target == null)
			return;
		
		// A unit with zero or negative speed never starts a search, so it cannot become stuck in a
		// search phase it cannot use.
		if(attributes.speed.value <= 0)
			return;

		_path_step = PathPhase.SEARCH_WALLS;
		_force_move = force;
		_target_build = target.is_building ? target as BuildingBase : null;
		search_path(target.object_transform.position, Config.field.grid_walls_mask);
	}
	
	

	public override void stop(bool play_idle = true)
	{
		_force_move = false;
		_path = null;
		_current_path_uid = 0;
		_path_step = PathPhase.IDLE;
		if(play_idle && _animation_controler != null)
			_animation_controler.play_idle();
	}

	/// <summary>
	/// Unlike stop, this keeps the current _path walking; it only frees the search phase and
	/// cancels any pending result.
	/// </summary>
	public void reset_path()
	{
		_current_path_uid = 0;
		_path_step = PathPhase.IDLE;
	}





	/// <summary>
	/// Shared by all units; cycles 0..6 so that units heading for the same building spread their
	/// end points around it.
	/// </summary>
	private static int RANDOM_PATH_STEP = 0;



	protected float _die_timer = 0.0f;
	
	protected BuildingBase _target_build;


	private GameObject _shadow;

	/*
	* Move to target
	*/
	protected override void process_move(){
		if(is_dead || _path == null)
			return;

		
		// Past the last waypoint: snap to the final point so no leftover step offset remains, then
		// stop.
		if( _current_waypoint >= _path.vectorPath.Count )
		{
			if(_path.vectorPath.Count > 0)
				object_transform.position = _path.vectorPath[_path.vectorPath.Count - 1];
			stop();
			return;
		}
		
		Vector3 direction = (_path.vectorPath[_current_waypoint] - object_transform.position).normalized;

		if(direction != Vector3.zero)
		{
			object_transform.position += direction * attributes.speed.value * Time.fixedDeltaTime;
			object_transform.rotation = Quaternion.Slerp(object_transform.rotation, Quaternion.LookRotation(direction), Time.fixedDeltaTime * attributes.rotation_speed);
			center_tower();
		}
		
		// The last waypoint uses a radius of one frame's step, e.g. speed 5 at 0.02 s gives 0.1
		// and a squared threshold of 0.01, so the unit stops close to the end; other waypoints use
		// the looser _sqr_next_waypoint_distance.
		if((object_transform.position - _path.vectorPath[_current_waypoint]).sqrMagnitude <
		   (_current_waypoint == _path.vectorPath.Count - 1 ? attributes.speed.value * Time.fixedDeltaTime * attributes.speed.value * Time.fixedDeltaTime : _sqr_next_waypoint_distance)) 
		{
			_current_path_position = _path.vectorPath[_current_waypoint];
			_current_waypoint++;
			
			if(_current_waypoint < _path.vectorPath.Count)
			{
				// A waypoint with y equal to 1 is the teleport marker that analize_path adds: the
				// unit jumps there at once, records both effects for replay, and searches again
				// toward its AI target from the new spot.
				if(_path.vectorPath[_current_waypoint].y == 1)
				{
					Vector3 point = _path.vectorPath[_current_waypoint];
					point.y = 0;

					AutoDestroyEffect effect = EffectsManager.Instance.spawn_effect("Prefubs/Misc/teleport_in", 0.5f);
					effect.cachedTransform.position = _current_path_position;
					records_event(new ReplayEvent(ReplayEvent.EVENT_EFFECT, _current_path_position));

					effect = EffectsManager.Instance.spawn_effect("Prefubs/Misc/teleport_out", 0.5f);
					effect.cachedTransform.position = point;
					records_event(new ReplayEvent(ReplayEvent.EVENT_EFFECT, point));

					object_transform.position = point;
					_current_path_position = point;
					stop();
					if(_ai.current_target)
						go_to(_ai.current_target);
				}
			}

			return;
		}
	}



	protected virtual void center_tower()
	{
	}


	/// <summary>
	/// Checks the first-pass path segment by segment and returns where the second search should
	/// head; Vector3.zero means cancel the move. A wall (other than the target building) met on a
	/// segment either becomes the target, ending the move, or with _use_teleport starts a teleport
	/// across it. With a target and range above one cell, the segment is also sampled every quarter
	/// cell for the first point within range.
	/// </summary>
	private Vector3 analize_path(Path p)
	{
		ObjectBase new_target = _ai.current_target;
		bool has_target = new_target != null && attributes.range.value > Config.CELL_SIZE; 

		_add_teleport = false;
		float f = Config.CELL_SIZE / 4f;
		// Range squared, less 16, so the chosen stop point is a little inside attack range.
		float sqr_range = attributes.range.sqrValue - 16;

		bool first_wall = false;
		Vector3 first_wall_point_a = Vector3.zero;

		for(int i = 1; i < p.vectorPath.Count; i++)
		{
			// Once inside a wall, skip waypoints until one is off a wall; that one becomes the
			// teleport exit, tagged y = 1, and the search heads for the cell before the wall.
			if(first_wall)
			{
				ObjectBase second_wall = Config.field.get_object_at((int)p.vectorPath[i].x / Config.CELL_SIZE, (int)p.vectorPath[i].z / Config.CELL_SIZE);
				if(second_wall == null || !second_wall.is_wall)
				{
					_add_teleport = true;
					_teleport = p.vectorPath[i];
					_teleport.y = 1;
					return first_wall_point_a;
				}
				
				continue;
			}


			


			ObjectBase wall = grid_ray_trace(p.vectorPath[i - 1], p.vectorPath[i]);
			if(wall != null && wall != _target_build)
			{
				if(!_use_teleport)
				{
					// Defenders do not attack walls in their way and just cancel the move.
					if(side == Config.SIDE_DEFENDER)
						return Vector3.zero;

					_target_build = wall as BuildingBase;

					_ai.set_force_target(wall, true);
					if(!_ai.can_attack) {
						return wall.object_transform.position;
					}
				}
				else
				{
					first_wall = true;
					first_wall_point_a = p.vectorPath[i - 1];
					// Pulls the teleport entry back half a cell in z from the waypoint before the
					// wall.
					first_wall_point_a.z -= Config.CELL_SIZE / 2;
					continue;
				}

				return Vector3.zero;
			}





			if(!has_target)
				continue;

			Vector3 a = p.vectorPath[i - 1];
			Vector3 b = p.vectorPath[i];

			Vector3 direction = (b - a).normalized;
			
			Vector3 point = a;
			
			float mag = (a - b).magnitude;
			float current_mag = 0;

			while(true)
			{
				if(sqr_range > ObjectBase.sqr_distance_to_target(point, new_target))
				{
					// Cut the path at the in-range point; _add_end makes on_path_complete restore
					// _end as the last waypoint.
					p.vectorPath.RemoveRange(i + 1, p.vectorPath.Count - i - 1);
					p.vectorPath[i] = point;
					_add_end = true;
					
					Vector3 enemy_pos = new_target.object_transform.position;

					Vector3 dir = (point - enemy_pos).normalized;
					float eradius = (enemy_pos - point).magnitude - 2;

					
					// Looks for a spread of stand points on an arc around the enemy, 2 units
					// closer than the found point: 0° to +25° then -5° to -25° in 5° steps, up to
					// 11 points, each side stopping at the first point off a walkable node. One
					// point is picked at random so attackers do not all stack up on one spot.
					List<Vector3> points = new List<Vector3>(12);
					float a3 = Mathf.Atan2 (dir.z, dir.x);
					for(float a2 = a3; a2 < a3 + Mathf.PI / 6; a2 += Mathf.PI / 36)
					{
						Vector3 to_path = enemy_pos + new Vector3(Mathf.Cos(a2) * eradius, 0, Mathf.Sin(a2) * eradius);
						
						Node _pt_node = Config.field.get_unit_node_at(to_path);
						if(_pt_node != null && _pt_node.walkable)
						{
							points.Add(to_path);
						}
						else
						{
							break;
						}
						
						
					}
					for(float a2 = a3 - Mathf.PI / 36; a2 > a3 - Mathf.PI / 6; a2 -= Mathf.PI / 36)
					{
						Vector3 to_path = enemy_pos + new Vector3(Mathf.Cos(a2) * eradius, 0, Mathf.Sin(a2) * eradius);
						
						Node _pt_node = Config.field.get_unit_node_at(to_path);
						if(_pt_node != null && _pt_node.walkable)
						{
							points.Add(to_path);
						}
						else
						{
							break;
						}
						
						
					}

					if(points.Count > 0)
						point = points[UnityEngine.Random.Range(0, points.Count)];





					_end = point;

					_target_build = null;

					_ai.current_target = new_target;
					
					return point;
				}

				point += direction * f;
				current_mag += f;
				if(current_mag >= mag)
					break;
			}
		}

		// No wall and no point within range: head for the end that search_path stored.
		return _end;
	}




	/// <summary>
	/// Collects Seeker results and moves the search through its phases; a successful first pass
	/// starts the second pass, and a successful second pass becomes _path.
	/// </summary>
	protected virtual void on_path_complete(Path p)
	{
		if(_current_path_uid != p.pathID)
			return;

		if(_path_step == PathPhase.TEST_PATH)
		{
			_path_step = PathPhase.IDLE;
			_test_path_callback(!p.error);
			return;
		}


		if(!p.error)
		{
			if(_path_step == PathPhase.SEARCH_WALLS)
			{
				_path_step = PathPhase.SEARCH_PATH;
				
				Vector3 point = analize_path(p);
				// Vector3.zero from analize_path means the unit now attacks a blocking object or
				// is a blocked defender, so no move follows.
				if(point == Vector3.zero)
				{
					_path_step = PathPhase.IDLE;
					_target_build = null;
					return;
				}

				search_path(point, Config.field.grid_builds_walls_mask);
				return;
			}
		}
		else
		{
			Debug.LogWarning("Error in path for " + ToString() + " " + _path_step.ToString() + " " + (p.error ? p.errorLog : ""));
			_path_step = PathPhase.IDLE;
			return;
		}
		
		// The teleport marker goes after the path's end, so the unit walks to the wall side and
		// then jumps.
		if(_add_teleport)
		{
			p.vectorPath.Add(_teleport);
		}
		else if(_add_end)
		{
			if(p.vectorPath.Count > 0)
				p.vectorPath[p.vectorPath.Count - 1] = _end;
			else
				p.vectorPath.Add(_end);
		}

		_path = p;
		// The start was projected onto the grid bounds, so the unit's real position outside the
		// grid is put back as the first waypoint.
		if(_add_start)
			p.vectorPath.Insert(0, object_transform.position);
		_path_step = PathPhase.IDLE;
		_current_waypoint = 1;

		if(_animation_controler != null)
			_animation_controler.play_walk(1.0f);
		
		// Resets the attack timer whenever a new path is taken.
		_fire_timer = 0;


		_add_end = _add_start = false;
	}

	/// <summary>
	/// During the second pass the target building's graph nodes are updated with true before the
	/// search and false after it, so that building only changes the graph while this unit's route
	/// is searched.
	/// </summary>
	private void on_path_started(Path p)
	{
		if(_path_step == PathPhase.SEARCH_PATH && _target_build != null && !_target_build.is_dead)
			Config.field.update_graphs(_target_build, true);
	}
	private void on_path_ended(Path p)
	{
		if(_path_step == PathPhase.SEARCH_PATH && _target_build != null && !_target_build.is_dead)
		{
			Config.field.update_graphs(_target_build, false);
			_target_build = null;
		}
	}
		

	/// <summary>
	/// Reads the penalty value as an object ID: an unknown ID costs 0, and with teleport any known
	/// object costs 5000. Otherwise the cost is 312.5 × hitpoints × penalty_coef, capped at
	/// 1048575; e.g. 1000 hitpoints with coef 1 gives 312500.
	/// </summary>
	private uint process_penalty(uint penalty)
	{
		int id = (int)penalty;

		if(!Config.field._id_to_object.ContainsKey(id))
			return 0;

		ObjectBase o = Config.field._id_to_object[id];


		if(_use_teleport)
			return (uint)Mathf.Min(1048575, 5000);
		else
			return (uint)Mathf.Min(1048575f, 312.5f * (o.attributes.hitpoints * attributes.penalty_coef));
	}




	private TestPathCallback _test_path_callback;

	/// <summary>
	/// Only tests reachability with the wallbreakers mask: the callback gets true if the search had
	/// no error, and no path is stored.
	/// </summary>
	public void has_path(Vector3 end, TestPathCallback test_path_callback)
	{
		if(_path_step != PathPhase.IDLE)
			return;
		
		_path_step = PathPhase.TEST_PATH;
		_test_path_callback = test_path_callback;
		
		Path path = _seeker.StartPath (object_transform.position, end, null, Config.field.grid_wallbrakers_mask);
		_current_path_uid = path.pathID;
	}
	

	/// <summary>
	/// Starts a Seeker search from _current_path_position to end with the given mask, after moving
	/// start and end onto the grid where needed.
	/// </summary>
	protected void search_path(Vector3 end, int mask)
	{
		_end = end;
		Vector3 end_point = end;

		// In the second pass toward a building, the end is shifted to a point around it: the angle
		// runs from -45° to +45° in 15° steps around the direction back to the unit, scaled by 0.4
		// of the building's size with up to 10% extra. E.g. step 3 with the unit due +x gives an
		// angle of 0, so the end moves 0.4 × width in +x.
		if(_target_build != null && _path_step == PathPhase.SEARCH_PATH)
		{
			Vector3 main_way = (object_transform.position - end_point);

			Vector3 dir = main_way.normalized;

			float start_angle = Mathf.Atan2(dir.z, dir.x);
			float bw = _target_build.width * Config.CELL_SIZE;
			float bh = _target_build.height * Config.CELL_SIZE;
			
			float modify_angle = start_angle - Mathf.PI / 4 + Mathf.PI / 12 * RANDOM_PATH_STEP;
			float a = Mathf.Cos(modify_angle) * 0.4f;
			float b = Mathf.Sin(modify_angle) * 0.4f;
			
			float c = b * (1 + Mathf.Abs(a) / 0.4f * 0.1f);
			float d = a * (1 + Mathf.Abs(b) / 0.4f * 0.1f);

			RANDOM_PATH_STEP++;
			if(RANDOM_PATH_STEP > 6)
				RANDOM_PATH_STEP = 0;
			
			end_point += new Vector3(bw * d, 0, bh * c);
		}

		Vector3 start = object_transform.position;
		if(!Config.field.grid_bounds.Contains(start))
		{
			// A start outside the grid is projected onto the bounds along the line to the end; if
			// that fails, a direct two-point path with a new local ID is fed through
			// on_path_complete as if it had been searched.
			_add_start = true;
			Vector3 a;
			if(Math3D.get_projection_to_bounds(Config.field.grid_bounds, start, end_point, out a))
				start = a;
			else
			{
				Path np = new ABPath ();
				np.vectorPath = new List<Vector3>(){start, end_point};
				np.pathID = ++_current_path_uid;
				on_path_complete(np);
				return;
			}

			_current_path_position = start;
		}
		Vector3 projected_end;
		// An end outside the grid is searched at its projection, and _add_end restores the real
		// end as the last waypoint afterwards.
		if(!Config.field.grid_bounds.Contains(end_point) && Math3D.get_projection_to_bounds(Config.field.grid_bounds, end_point, start, out projected_end))
		{
			end_point = projected_end;
			_add_end = true;
		}
		
		_start = _current_path_position;
		
		Path path = _seeker.StartPath (_current_path_position, end_point, null, mask);
		_current_path_uid = path.pathID;
	}
	
	

	/// <summary>
	/// Walks every grid cell that the line from start to end crosses and returns the first wall
	/// found there, or null. E.g. cells (0,0) to (2,1) visit (0,0), (1,0), (1,1), (2,1), 1 + dx +
	/// dy = 4 cells.
	/// </summary>
	private ObjectBase grid_ray_trace(Vector3 start, Vector3 end)
	{
		int x1 = (int)(start.x / Config.CELL_SIZE);
		int y1 = (int)(start.z / Config.CELL_SIZE);
		
		int x2 = (int)(end.x / Config.CELL_SIZE);
		int y2 = (int)(end.z / Config.CELL_SIZE);
		
		int dx = Mathf.Abs(x2 - x1); 
		int dy = Mathf.Abs(y2 - y1);
		
		int x = x1;
		int y = y1;
		
		int n = 1 + dx + dy;
		int x_inc = (x2 > x1) ? 1 : -1;
		int y_inc = (y2 > y1) ? 1 : -1;
		int error = dx - dy;
		// An exact diagonal tie steps x and y together and spends two counts from n, so corner
		// cells are not visited.
		bool error2 = error == 0;
		dx <<= 1;
		dy <<= 1;
		for (; n > 0; --n)
		{
			ObjectBase o = Config.field.get_object_at(x, y);
			if(o != null && o.is_wall)
				return o;
			
			bool error_result = false;
			if (error >= 0)
			{
				x += x_inc;
				error -= dy;
				error_result = true;
			}
			
			if (error2 || !error_result)
			{
				if (error <= 0)
				{
					y += y_inc;
					error += dx;
				}
			}
			if(error2)
				n--;
		}
		
		return null;
	}
	
	#region create && destroy
	public override void on_init()
	{
		base.on_init();

		// Field initialisers skip the property setter, so the squared distance is set here.
		_sqr_next_waypoint_distance = _next_waypoint_distance * _next_waypoint_distance;

		Rigidbody rb = gameObject.AddComponent<Rigidbody>();
		rb.isKinematic = true;

		BoxCollider bc = gameObject.AddComponent<BoxCollider>();
		float s = base_class.get_param<float>("_physics_size");
		// sqrt(s*s) is simply |s|, the side of the square collider.
		attributes.physics_radius = Mathf.Sqrt(s * s);
		bc.size = new Vector3(s, Config.CELL_SIZE, s);
		bc.center = new Vector3(0, 0.5f * Config.CELL_SIZE, 0);
		
		_seeker = gameObject.AddComponent<Seeker>();
		_seeker.startEndModifier.exactEndPoint = StartEndModifier.Exactness.SnapToNode;
		_seeker.pathCallback += on_path_complete;
		_seeker.startProcessPathCallback += on_path_started;
		_seeker.endProcessPathCallback += on_path_ended;


		// Replay units get no AI; they are driven by recorded events.
		if(!_replay_mode)
		{
			add_ai();
		}
	}
	

	public override void add_shadow ()
	{
		// An existing shadow is only turned on or off to match the current quality; a new one is
		// made only above low quality.
		if(_shadow)
		{
			if(QualityManager.current_quality == QualityManager.QUALITY_LOW)
				_shadow.SetActive(false);
			else
				_shadow.SetActive(true);
			return;
		}

		if(QualityManager.current_quality == QualityManager.QUALITY_LOW)
			return;

		_shadow = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/shadow");
		_shadow.transform.parent = transform;
		_shadow.transform.localPosition = Vector3.zero;
		_shadow.transform.localScale = new Vector3(base_class.get_param<float>("_shadow_size") * 2, 1, base_class.get_param<float>("_shadow_size") * 2);
	}


	public override void on_prefab_loaded()
	{
		base.on_prefab_loaded ();
		
		_animation_controler = _prefab.GetComponent<UnitAnimation > ();
		// Animation changes are recorded for replay only outside replay mode, so replayed
		// animations are not recorded again.
		if(!_replay_mode && _animation_controler)
			_animation_controler.on_change += on_animation_change;
	}

	public override void play_cast_animation ()
	{
		if(_animation_controler != null)
			_animation_controler.play_cast();
	}

	public override void stop_cast_animation ()
	{
		if(_animation_controler != null)
		{
			_animation_controler.stop_cast();
			// Goes back to walking after a cast if waypoints remain, otherwise to idle.
			if(_path != null && _current_waypoint < _path.vectorPath.Count)
				_animation_controler.play_walk(1.0f);
			else
				_animation_controler.play_idle();
		}
	}

	public override void play_idle_animation ()
	{
		if(_animation_controler != null)
			_animation_controler.play_idle();
	}

	protected override void start_attack_animation()
	{
		if(_animation_controler != null)
			_animation_controler.play_attack(attributes.attack_rate.value);
	}

	public override void stop_attack ()
	{
		base.stop_attack ();

		if(_animation_controler != null)
			_animation_controler.play_idle();
	}

	protected virtual void add_ai()
	{
		// Outside the tutorial, builder and deploy modes give the unit no AI.
		if(!TutorialManager.tutorial_active) {
			if(Config.mode == StageMode.MODE_BUILDER || Config.mode == StageMode.MODE_DEPLOY)
				return;
		}
	
		if(side == Config.SIDE_ATTACKER)
			_ai = new AttackerUnitAI(this);
		else
		{
			_ai = new UnitAI(this);

			// Defenders of a non-PvE user get teleport, which changes wall handling in
			// analize_path and process_penalty.
			if(!Config.current_user.is_pve_user)
				_use_teleport = true;
		}
	}
	
	public virtual void reset_ai()
	{
		_ai.enabled = false;
		_ai = null;
		add_ai();
	}
	
	public void ai_off()
	{
		if(_ai != null)
			_ai.enabled = false;
	}
	
	public void RemoveFromField()
	{
		RemoveItemFromAllLists();
		deactivate();
		destroy ();
	}
	
	public void destroy()
	{
		if(object_transform)
		{
			SendMessage("on_destroy", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy (gameObject);
		}
	}


	protected virtual bool is_fake {
		get {
			return false;
		}
	}

	public override void deactivate()
	{
		// Battle modes only: a defender's death counts as a kill and an attacker's as a loss, and
		// support attackers also lower the support count.
		if(!is_fake && (Config.mode == StageMode.MODE_PVE_BATTLE || Config.mode == StageMode.MODE_PVP_BATTLE || Config.mode == StageMode.MODE_FRIEND_TRAINING))
		{
			if(side == Config.SIDE_DEFENDER)
			{
				AttackManager.Instance.kills ++;
			}
			else
			{
				AttackManager.Instance.died ++;
				if(base_class.get_param<bool>("_support"))
					AttackManager.Instance.support_units_count --;

				if(Config.scene.is_connected && !TutorialManager.tutorial_active)
					AttackManager.Instance.check_count();
			}
		}

		base.deactivate ();
	}

	public override void die (ObjectBase killer)
	{
		base.die (killer);

		_die_timer = 0;
		if(_animation_controler != null)
			_animation_controler.play_die();
	}

	protected override void process_dead ()
	{
		if(is_dead)
		{
			// The corpse stays for 2 s, then sinks at 1 unit/s, and is destroyed after 4 s, about
			// 2 units down.
			_die_timer += Time.deltaTime;
			if(_die_timer > 4.0)
				destroy ();
			if(_die_timer > 2.0)
				object_transform.Translate(Vector3.down * Time.deltaTime);
		}
	}

	#endregion



	#region position
	public void set_position(float x, float y)
	{
		_x = x;
		_y = y;
		// _x and _y are in cells; the world position is them times CELL_SIZE on the ground plane.
		object_transform.position = new Vector3(_x * Config.CELL_SIZE, 0, _y * Config.CELL_SIZE);
		_current_path_position = object_transform.position;
	}

	public override void update_position()
	{
		set_position(_x, _y);
	}
	#endregion
	
	#region tool methods
	public override void on_over(BaseTool tool)
	{
		add_selection_circle();
	}
	
	public override void on_out(BaseTool tool)
	{
		remove_selection_circle();
	}
	
	private void add_selection_circle()
	{
		float s = base_class.get_param<float>("_selection_size");
		_selection = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/unit_selection");
		_selection.transform.parent = object_transform;
		_selection.transform.localPosition = Vector3.zero;
		// Green for the player's own units or player 0, red otherwise.
		_selection.renderer.material.SetColor("_TintColor", Config.is_player_user() || player == 0 ? Color.green : Color.red);
		_selection.transform.localScale = new Vector3(s, 1, s);
		
	}
	
	private void remove_selection_circle()
	{
		if(_selection != null)
		{
			MonoBehaviour.Destroy (_selection);
			_selection = null;
		}
	}

	public override void on_select(BaseTool tool)
	{
		if(_selection != null)
			return;

		add_selection_circle();
		// The title is only added when no selection circle exists yet, so selecting twice adds it
		// once.
		_title = Config.gui_manager.add_title_for_object(this);
	}
	
	public override void on_deselect(BaseTool tool)
	{
		remove_selection_circle();
		if(_title != null)
		{
			UnityEngine.Object.Destroy(_title.gameObject);
			_title = null;
		}
		if(_current_menu != null)
		{
			_current_menu.hide();
			_current_menu = null;
		}
	}
	
	public override bool execute_tool ()
	{
		_current_menu = Config.gui_manager.show_menu_for_object(this);
		_current_menu.add_info_button();
		return true;
	}

	public override bool execute_view_tool ()
	{
		return true;
	}

	public override bool execute_editor_tool()
	{
		_current_menu = Config.gui_manager.show_menu_for_object(this);
		_current_menu.add_info_button();
		_current_menu.add_remove_button(0);
		return true;
	}

	public override void on_remove ()
	{
		if(Config.mode == StageMode.MODE_BUILDER)
		{
			Config.field.remove_object(this);
			destroy();
		}
	}

	public override void show_info_window ()
	{
		Hashtable d = new Hashtable();
		d.Add("baseclass", base_class);
		d.Add("upgrade", false);		
		d.Add("player", Config.is_player_user() ? 0 : 1);
		UnitInfoDialog.show_dialog(d);
	}
	#endregion

	#region serialization
	public override System.Collections.Hashtable to_hash ()
	{
		Hashtable h = base.to_hash ();
		
		// Stored in world units rounded up; from_json_data divides by CELL_SIZE again. E.g. _x of
		// 2.5 with a cell size of 4 stores 10.
		h["x"] = (int)Mathf.Ceil(_x * Config.CELL_SIZE);
		h["y"] = (int)Mathf.Ceil(_y * Config.CELL_SIZE);
		
		
		return h;
	}

	public override void from_json_data (System.Collections.Hashtable data)
	{
		base.from_json_data (data);
		
		_x /= Config.CELL_SIZE;
		_y /= Config.CELL_SIZE;
		
		update_position();
	}
	#endregion
	
	#region minimap
	public override void add_minimap()
	{
		// Scales the minimap marker by the unit's size in field cells; layer 11 places it in the
		// layer set aside for the minimap.
		float s = base_class.get_param<float>("_physics_size") * Config.CELL_SIZE / (float)SharedConfig.field_unit_cells;
		GameObject go = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/minimap");
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(s, 1, s); 
		go.layer = 11;
		
		MaterialsManager.set_minimap_material(this, go);
	}
	#endregion

	protected Transform _gun;
	protected virtual void init_gun()
	{
	}

	protected virtual string muzzleflash_prefab {
		get {
			return null;
		}
	}

	protected virtual string projecctile_prefab {
		get {
			return "Prefubs/Projectiles/test_range_unit_projectile";
		}
	}

	public override int object_mask (int caster_player)
	{
		if(player == caster_player)
			return SkillBase.MASK_UNIT;
		else
			return SkillBase.MASK_UNIT_ENEMY;
	}
	

	

	public override void play_deploy_sound ()
	{
		SoundManager.Instance.play("unit_land", object_transform.position);
	}

	/// <summary>
	/// Same flag as _use_teleport, set from outside this class.
	/// </summary>
	public bool CanWalkThruWalls {
		get {
			return _use_teleport;
		}
		set {
			_use_teleport = value;
		}
	}

	public override void play_event (ReplayEvent ev)
	{
		base.play_event (ev);
		switch(ev.type)
		{
		case ReplayEvent.EVENT_ANIMATION:
			if(_animation_controler)
				play_replay_animation(ev);
			break;
		case ReplayEvent.EVENT_DESTROY:
			RemoveFromField();
			break;
		// Teleport in and out are both recorded as EVENT_EFFECT, so replay shows the teleport_in
		// effect at each recorded position.
		case ReplayEvent.EVENT_EFFECT:
			{
				AutoDestroyEffect effect = EffectsManager.Instance.spawn_effect("Prefubs/Misc/teleport_in", 0.5f);
				effect.cachedTransform.position = ev.value_v;
				break;
			}
		}
	}

	protected virtual void play_replay_animation(ReplayEvent ev)
	{
		// Any cast is stopped before the recorded animation plays, since the recorded state
		// replaces it.
		_animation_controler.stop_cast();
		switch(ev.value_anim.type)
		{
		case ReplayAnimationEvent.WALK:
			_animation_controler.play_walk(1.0f);
			break;
		case ReplayAnimationEvent.ATTACK:
			_animation_controler.play_attack(ev.value_anim.rate);
			break;
		case ReplayAnimationEvent.IDLE:
			_animation_controler.play_idle();
			break;
		case ReplayAnimationEvent.DIE:
			_animation_controler.play_die();
			play_death_sound();
			break;
		case ReplayAnimationEvent.CAST:
			_animation_controler.play_cast();
			break;

		}
	}

	private void on_animation_change(string name, float rate = 1.0f)
	{
		sbyte t = 0;
		switch(name)
		{
		case "walk":
			t = ReplayAnimationEvent.WALK;
			break;
		case "attack":
			t = ReplayAnimationEvent.ATTACK;
			break;
		case "idle":
			t = ReplayAnimationEvent.IDLE;
			break;
		case "die":
			t = ReplayAnimationEvent.DIE;
			break;
		case "cast":
			t = ReplayAnimationEvent.CAST;
			break;
		case "deploy":
			t = ReplayAnimationEvent.DEPLOY;
			break;
		}

		// Names not in the switch keep t at 0 and are not recorded.
		if(t != 0)
			records_event(new ReplayEvent(ReplayEvent.EVENT_ANIMATION, new ReplayAnimationEvent(t, rate)));
	}
}
