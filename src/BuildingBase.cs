/*
 * Grid-placed building that turns cell coordinates and a quarter-turn rotation into a world
 * transform, collider and bounds, and drives construction and upgrade visuals from its input class
 * id and end_time timer. Each tick reads input and end_time: a running timer shows a progress bar
 * and either a scaffold with welder sparks or upgrade materials, a finished timer queues a
 * try_upgrade command, and input returning to zero tears the visuals down. The process_local_*
 * handlers apply queued commands locally by editing the user hashtable in json and returning a
 * changed copy of to_json_data, or by skipping the request. Death goes through die, which picks
 * full removal for a self-kill and a wreck otherwise, then updates the field and
 * DestructionManager.
 */
using UnityEngine;
using System.Collections;

public class BuildingBase : ObjectBase
{
	/// <summary>
	/// Values for grid_store_flag; this class reports GRID_STORE_BUILD_WALL unless a subclass
	/// overrides it.
	/// </summary>
	public static int GRID_STORE_NONE = 0;
	public static int GRID_STORE_BUILD_WALL = 1;
	public static int GRID_STORE_WALL = 2;
	
	/// <summary>
	/// Records which construction visuals tick has put up, so it can remove the right ones when
	/// input drops to zero: building owns the scaffold, upgrading owns the
	/// MaterialsManager.build_object change.
	/// </summary>
	private enum State 
	{
		normal,
		building,
		upgrading
	}
	
	/// <summary>
	/// Count of quarter turns about the Y axis; odd values swap width and height, and
	/// update_position turns the transform by rotating * 90 degrees.
	/// </summary>
	public int rotating = 0;
	public bool is_small_object = false;

	/// <summary>
	/// Only update_position writes this, so bounds is stale until it has run once.
	/// </summary>
	Bounds _bounds;
	protected ObjectProgress _progress;
	AutoDestroyEffect _smoke;
	GameObject _scaffold;

	/// <summary>
	/// Every Transform under the scaffold's "sparks" child; the random pick in tick starts at index
	/// 1, skipping the first entry.
	/// </summary>
	Transform[] _sparks_points;
	
	State state = State.normal;
	protected GameObject _selection;

	public override void on_init ()
	{
		base.on_init();
		// Uses the rotated width and height, so a 2x2 footprint or smaller counts as small
		// whatever the rotation.
		if (width <= 2 && height <= 2)
		{
			is_small_object = true;
		}
		add_collider();
	}

	public override void on_materials_loaded()
	{
		base.on_materials_loaded();
		if (!Config.is_player_user())
		{
			init_friend_effects();
		}
	}

	/// <summary>
	/// When a build is in progress, applies the build materials and, for shoppable classes, hangs a
	/// scaffold under the building, scaled to the rotated width and lowered by width units, the
	/// same placement tick uses.
	/// </summary>
	protected virtual void init_friend_effects()
	{		
		if (is_upgrading)
		{
			MaterialsManager.build_object(this);
			if (base_class.shoppable)
			{
				_scaffold = ResourcesManager.GetInstatinatedPrefab("Prefubs/Buildings/Human/scaffold");
				_scaffold.transform.parent = object_transform;
				_scaffold.transform.localPosition = Vector3.up * -width;
				_scaffold.transform.localScale = new Vector3(width, width, width);
			}
		}
	}
	
	public ObjectMenu get_menu()
	{
		return _current_menu;
	}
	
	public virtual void add_collider()
	{		
		if (!is_hidden())
		{
			// Sized from the unrotated base_class footprint in local space, so the transform's
			// rotation turns it with the model; e.g. a 3x2 class with the default padding of 3
			// gets (3*CELL_SIZE-3, CELL_SIZE, 2*CELL_SIZE-3), raised half a cell so it rests on
			// the ground.
			BoxCollider collider = gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(Config.CELL_SIZE * base_class.width - bounds_padding,
				Config.CELL_SIZE, 
				Config.CELL_SIZE * base_class.height - bounds_padding);
			collider.center = new Vector3(0, 0.5f * Config.CELL_SIZE, 0);
		}
	}

	public override Bounds bounds { get { return _bounds; } }
	public virtual int grid_store_flag { get { return GRID_STORE_BUILD_WALL; } }
	
	/// <summary>
	/// Takes a world point at the building's centre and finds the lower-left cell by removing half
	/// the rotated footprint; e.g. x = 5.5*CELL_SIZE with width 3 gives 5.5-1.5 = 4, so _x = 4. The
	/// int cast truncates toward zero.
	/// </summary>
	public override void set_world_position (float x, float y)
	{
		_x = (int)(x / Config.CELL_SIZE - 0.5f * width);
		_y = (int)(y / Config.CELL_SIZE - 0.5f * height);
		update_position();
	}

	public void set_rotation(int _rotating)
	{
		rotating = _rotating;
		update_position();
	}

	/// <summary>
	/// Reverses set_world_position: cell 4 with width 3 puts the centre at (4+1.5)*CELL_SIZE. The
	/// shadow and substrate managers are flagged dirty so they redraw; only shadow_manager is
	/// null-checked before both are touched.
	/// </summary>
	public override void update_position ()
	{
		float elevation = 0;
		if (Config.shadow_manager != null){
			Config.shadow_manager.IsUpdated = true;		
			Config.substrate_manager.IsUpdated = true;			
		}
		Vector3 p = new Vector3(x * Config.CELL_SIZE + 0.5f * Config.CELL_SIZE * width, 
		                        elevation, 
		                        y * Config.CELL_SIZE  + 0.5f * Config.CELL_SIZE * (height));				
		object_transform.position = p;
		object_transform.rotation = Quaternion.Euler(0, rotating * 90, 0);
		// World bounds use the rotated width and height, giving an axis-aligned box that fits the
		// rotated footprint, unlike the collider, which uses local base_class sizes.
		_bounds = new Bounds(object_transform.position, new Vector3(Config.CELL_SIZE * width - bounds_padding,
		                             Config.CELL_SIZE, 
		                             Config.CELL_SIZE * (height) - bounds_padding));
	}

	public virtual float bounds_padding { get { return 3; } }

	public override int width
	{
		get
		{
			// Rotations 1 and 3 give the class height as the width; 0 and 2 keep it.
			return (rotating % 2 == 0) ? base_class.width : base_class.height;
		}
	}

	public override int height
	{
		get
		{
			return (rotating % 2 == 0) ? base_class.height : base_class.width;
		}
	}

	/// <summary>
	/// Wreck path: in a PvP battle a drop roll is queued first. Then the scaffold and the visual
	/// prefab are destroyed while the building's own GameObject stays, the shadow is removed, the
	/// substrate gets a random explosion mark, and on_destroy is sent to the object's components.
	/// </summary>
	public virtual void attack_destroy()
	{
		if (Config.mode == StageMode.MODE_PVP_BATTLE)
		{
			try_drop();
		}
		DestroyScaffold();
		Object.Destroy(prefab.gameObject);
		Config.shadow_manager.RemoveShadow(this);
		Config.substrate_manager.SetRandomExplode(this);
		SendMessage("on_destroy", SendMessageOptions.DontRequireReceiver);
	}

	protected virtual void try_drop()
	{
		Config.request_queue.add_queued_command("try_drop", new Hashtable 
		                                        { 
													{"key", "destroy_generic_bld_chance"}, 
													{"position", object_transform.position}
												}, null, null);
	}

	/// <summary>
	/// Removes the whole GameObject and both shadow entries, unlike attack_destroy, which keeps the
	/// object and marks the ground.
	/// </summary>
	public void destroy()
	{
		Config.shadow_manager.RemoveShadow(this);
		Config.substrate_manager.RemoveShadow(this);
		Object.Destroy(gameObject);
	}

	protected void DestroyScaffold()
	{
		if (_scaffold != null)
		{
			Object.Destroy(_scaffold);
			_scaffold = null;
		}
	}

	/// <summary>
	/// Returns early for an object already dead. Only a self-kill takes the destroy path; die(null)
	/// from on_remove and play_event goes through attack_destroy, because null never equals this.
	/// </summary>
	public override void die (ObjectBase killer)
	{
		if (is_dead)
		{
			return;
		}
		base.die(killer);
		if (killer == this)
		{
			destroy();
		}
		else
		{
			attack_destroy();
		}
		
		Config.field.remove_object(this);
		// Walls and natural objects are not counted; an HQ is reported both to destroy_hq and to
		// destroy_building.
		if (!is_wall && !is_natural)
		{
			if(is_hq)
			{
				DestructionManager.destroy_hq();
			}
			DestructionManager.destroy_building();
		}
		if (_smoke)
		{
			_smoke.destroy();
		}
	}

	protected override Color healthbar_color { get { return new Color(0, 0.9f, 1); } }

	public override void deactivate ()
	{
		base.deactivate ();
		if (_smoke)
		{
			_smoke.destroy();
		}
	}

	public override void hit (float damage, ObjectBase attacker, DamageType dt = DamageType.physical)
	{
		// A hidden building takes no damage and spawns no smoke.
		if (is_hidden())
		{
			return;
		}
		base.hit (damage, attacker, dt);
		spawn_smoke();
	}

	protected virtual void spawn_smoke()
	{
		// One smoke effect per building, only above the lowest quality and once hitpoints fall
		// below half the maximum; e.g. max 1000 starts it at 499.
		if (QualityManager.current_quality > 0)
		if (!_smoke && attributes.hitpoints < attributes.max_hitpoints.value / 2)
		{
			_smoke = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/BuildingSmoke", 0);
			// Offset on a sphere of radius half the footprint width; a negative y is mirrored so
			// the smoke rises from the upper half and not below ground.
			Vector3 random = Random.onUnitSphere * width * Config.CELL_SIZE / 2;
			if (random.y < 0)
			{
				random.y = -random.y;
			}
			_smoke.cachedTransform.localPosition = object_transform.position + random;
		}
	}

	public override bool is_building { get { return true; } }
	public virtual bool is_hq { get { return false; } }
	/// <summary>
	/// Level 0 classes are construction sites.
	/// </summary>
	public virtual bool is_buildsite { get { return base_class.level == 0; } }

	public override void add_shadow ()
	{		
		// Shadows are added only on mobile with a shadow manager present; the substrate under the
		// building is always added.
		if (Config.shadow_manager != null && Config.is_mobile)
		{
			Config.shadow_manager.AddShadow(this, shadow_style);
		}
		Config.substrate_manager.AddShadow(this, substrate_style);
	}

	protected virtual Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_SHADOW; } }
	protected virtual Vector2 substrate_style { get { return width <= 2 ? BuildingShadowManager.DEFAULT_BUILDING_SMALL : BuildingShadowManager.DEFAULT_BUILDING; } }
	
	/// <summary>
	/// Both footprints are 20% larger than the rotated building, e.g. 3 cells become 3.6 cells.
	/// </summary>
	public virtual Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE * 1.2f, 0, height * Config.CELL_SIZE * 1.2f); } }
	public virtual Vector3 substrate_size { get { return new Vector3(width * Config.CELL_SIZE * 1.2f, 0, height * Config.CELL_SIZE * 1.2f); } }
	public virtual Vector2 shadow_margin { get { return new Vector2(width * 0.5f, -height * 0.5f) ; } }

	public override void add_minimap ()
	{
		GameObject mini = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/minimap");
		mini.transform.parent = transform;
		mini.transform.localPosition = Vector3.zero;
		// Scaled from the unrotated base_class footprint under the building's transform, so it
		// turns with the building.
		mini.transform.localScale = new Vector3(Config.CELL_SIZE * base_class.width, 1, Config.CELL_SIZE * base_class.height);
		mini.layer = 11;
		MaterialsManager.set_minimap_material(this, mini);
	}

	public override void play_destroy_effect ()
	{
		Config.field_camera.shake();
		AutoDestroyEffect d = null;
		// Debris size follows the rotated width: 3 or more is large, exactly 1 is small, anything
		// else medium. Every branch sets d, so its position can be set without a check.
		int s = width;
		if (s >= 3)
		{			
			d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/DerbisLarge", 2.5f);
		}
		else if (s == 1)
		{
			d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/DerbisSmall", 2.5f);
		}
		else
		{
			d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/DerbisMedium", 2.5f);
		}
		d.cachedTransform.position = object_transform.position;
		if (QualityManager.current_quality > 0)
		{
			AutoDestroyEffect l = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/LightFlash", .5f);
			l.cachedTransform.position = object_transform.position;
		}
		// Explosion and fire follow the debris and the optional light flash.
		play_destroy_explosion();
		play_destroy_fire();
	}

	public void play_destroy_explosion()
	{
		int s = width;
		AutoDestroyEffect d = null;
		// Widths of 3 or more get the large explosion, all others the medium one, set 2.5 units
		// above the centre.
		if (s >= 3)
		{
			d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/large_explosion", 5);
		}
		else
		{
			d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/medium_explosion", 5);
		}
		d.cachedTransform.position = object_transform.position + Vector3.up * 2.5f;
	}

	public void play_destroy_fire(float timer = 5)
	{
		int s = width;
		AutoDestroyEffect d = null;
		if (s >= 3)
		{			
			// At quality 0 no fire spawns and d stays null, which is why the position is set only
			// when d exists.
			if (QualityManager.current_quality > 0)
			{
				d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/FireLarge", timer);
			}
		}
		else
		{
			if (QualityManager.current_quality > 0)
			{
				d = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/FireMeduim", timer);
			}


		}
		if (d)
		{
			d.cachedTransform.position = object_transform.position;
		}
	}

	public virtual bool can_finish_build()
	{
		// True while a build or upgrade is running: an input class is set and time remains.
		return input > 0 && end_time > 0;
	}

	public virtual bool can_upgrade()
	{		
		// Needs an idle building (no input, timer done) and a named next class in
		// base_class.produce.
		return input == 0 && end_time <= 0 && !string.IsNullOrEmpty(base_class.produce);
	}

	public virtual bool is_busy { get { return is_upgrading;  } }

	public virtual bool is_upgrading 
	{
		get { return end_time > 0 && input != 0;  }
	}

	public virtual int get_upgrade_timeleft()
	{
		// Rounds remaining seconds up, e.g. 12.2 becomes 13.
		return Mathf.CeilToInt(end_time);
	}

	public override bool execute_tool ()
	{
		// A negative id returns false with no menu shown.
		if (id < 0)
		{
			return false;
		}
		_current_menu = Config.gui_manager.show_menu_for_object(this);
		if (can_finish_build())
		{
			_current_menu.add_finish_build_button(get_finish_gold_cost());
			_current_menu.add_use_item_button(TimeBoxItemBase._base_class);

			if (!TutorialManager.tutorial_active)
			{
				_current_menu.add_cancel_button();
				
			}
		}
		if (can_upgrade())
		{
			bool request = false;

			// Scans queued "upgrade" commands; if one already targets this id the upgrade button
			// is left out, so the same upgrade can't be queued twice.
			Config.request_queue.with_commands("upgrade", 
			                                   delegate(RequestData r)
			                                   {
													if (int.Parse(r.data["object_id"].ToString()) == id)
													{
														request = true;
													}
												});
			if (!request)
			{
				Hashtable result = Config.reward_manager.get_drop("create", get_produce_class().costs);
				// The button shows the negated "money" value of the create drop for the next
				// class's costs.
				_current_menu.add_upgrade_button(-(int)result["money"]);
			}
		}
		if (!TutorialManager.tutorial_active)
		{
			_current_menu.add_info_button();
		}
		play_select_sound();
		return true;
	}

	public override bool execute_view_tool ()
	{
		// In preview modes the click is accepted but no menu is opened.
		if (Config.mode == StageMode.MODE_PVE_PREVIEW || Config.mode == StageMode.MODE_PVP_PREVIEW)
		{
			return true;
		}
		_current_menu = Config.gui_manager.show_menu_for_object(this);
		_current_menu.add_info_button();
		return true;
	}

	public override bool execute_editor_tool ()
	{
		_current_menu = Config.gui_manager.show_menu_for_object(this);
		_current_menu.add_info_button();
		_current_menu.add_remove_button();
		return true;
	}

	public override void on_remove ()
	{
		// Editor only: the building leaves the field, dies by the wreck path (die(null)), then its
		// whole GameObject is destroyed.
		if (Config.mode == StageMode.MODE_EDITOR_NORMAL)
		{
			Config.field.remove_object(this);
			die (null);
			destroy();
		}
	}

	protected virtual void play_select_sound()
	{
		if (is_buildsite)
		{
			MonoSingleton<SoundManager>.Instance.play("build_start", object_transform.position);
		}
	}

	public virtual void show_window(object param = null)
	{
		
	}

	public override void show_info_window ()
	{
		show_info_window(false);
	}
	
	/// <summary>
	/// Opens the info dialog for a class alone, with no placed object and no upgrade view.
	/// </summary>
	public static BuildingInfoDialog ShowInfoWindowSurrogate(Baseclass bldType)
	{
		Hashtable data = new Hashtable();
		data.Add("baseclass", bldType);
		data.Add("upgrade", false);
		data.Add("object", null);
		return GenericBaseDialog<BuildingInfoDialog>.show_dialog(data);		
	}
	
	public virtual void show_info_window(bool is_upgrade)
	{
		// A level 0 site that is being built shows the class it will become, not the site class.
		if (is_upgrading && base_class.level == 0)
		{
			Hashtable data = new Hashtable();
			data.Add("baseclass", ObjectBase.class_baseclass_from_name(base_class.produce));
			data.Add("upgrade", is_upgrade);
			data.Add("object", this);
			GenericBaseDialog<BuildingInfoDialog>.show_dialog(data);

		}
		else
		{
			Hashtable data = new Hashtable();
			data.Add("baseclass", base_class);
			data.Add("upgrade", is_upgrade);
			data.Add("object", this);
			GenericBaseDialog<BuildingInfoDialog>.show_dialog(data);
		}
	}

	public override void on_deselect (BaseTool tool)
	{
		base.on_deselect (tool);
		// Hides and drops the menu so tick stops updating its finish button.
		if (_current_menu)
		{
			_current_menu.hide();
			_current_menu = null;
		}
	}

	public override int object_mask (int caster_player)
	{
		// Returns 8 when the caster is another player and 4 for the caster's own buildings.
		if (player != caster_player)
		{
			return 8;
		}
		return 4;
	}

	public void use_item(Baseclass bc)
	{
		Config.request_queue.add_queued_command("use_item_on_object", 
		                                        new Hashtable {
													{"object_id", id},
													{"item_id", bc.class_id}
												} , null, null);
	}

	public void dev_set_level(int level)
	{
		// In the editor the building is swapped locally: a new instance of the chosen level copies
		// this one's serialized state, then the old one leaves the field and grid and is destroyed
		// before the new one is added with a build-zone check. to_json_data must run before
		// destroy. Elsewhere a cheat_action request is queued.
		if (Config.mode == StageMode.MODE_EDITOR_NORMAL)
		{
			Baseclass new_bc = class_level_baseclass(base_class, level);
			BuildingBase building = new_bc.get_new_instance() as BuildingBase;
			building.from_json_data(to_json_data());
			Config.field.remove_object(this);
			Config.field.clear_building_grid(this);
			destroy();
			Config.field.add_object(building, AddObjectDlag.CHECH_BUILD_ZONE);
		}
		else
		{
			Config.request_queue.add_queued_command("cheat_action", 
			                                        new Hashtable { 
														{"action", "set_object_level"}, 
														{"object_id", id},
														{"level", level} }, 
			                                        null, null);
		}
	}

	public Baseclass get_input_class()
	{
		// Null when no build or upgrade is running.
		if (input > 0)
		{
			return Shoppables.get_by_id(input);
		}
		return null;
	}

	public Baseclass get_produce_class()
	{
		Baseclass baseclass = ObjectBase.class_baseclass_from_name(base_class.produce);
		return baseclass;
	}

	public int get_finish_gold_cost()
	{
		// Prices the remaining end_time seconds in gold.
		return CostsManager.get_gold_for_seconds_bld(end_time);
	}

	public virtual bool is_hidden()
	{
		// Subclasses returning true skip the collider, ignore hits and, when another player's base
		// is viewed, skip loading the prefab.
		return false;
	}

	public override void load_prefab()
	{
		if (!Config.is_player_user() && !Config.current_user.is_view_user && is_hidden())
		{
			return;
		}
		base.load_prefab();
	}

	/// <summary>
	/// Counts ticks only in the building state; every 10th plays the welder sound and a spark.
	/// </summary>
	private int _ticks = 0;

	protected override void tick ()
	{
		base.tick ();
		// Nothing in progress: close any progress bar and undo whichever visuals the state
		// recorded.
		if (input == 0)
		{
			if (_progress)
			{
				_progress.close();
				_progress = null;
			}
			switch (state)
			{
				case State.normal: break;
				
				case State.building: 
					state = State.normal;
					DestroyScaffold();
					break;

				case State.upgrading:
					state = State.normal;
					MaterialsManager.unbuild_object(this);
					break;
			}
			return;
		}
		Baseclass bc = get_input_class();
		if (bc == null)
		{
			return;
		}
		// While time remains, the first such tick picks the visuals; later ticks only animate them
		// and update the bar.
		if (end_time > 0)
		{
			if (_progress == null)
			{
				_progress = Config.gui_manager.show_progres_for_object(this);
			}
			if (state == State.normal)
			{
				// A next class of level 1 is a new building rising from a site, so it gets a
				// scaffold; higher levels are upgrades of an existing model.
				if (get_produce_class().level == 1)
				{

					state = State.building;
					_scaffold = ResourcesManager.GetInstatinatedPrefab("Prefubs/Buildings/Human/scaffold");
					_scaffold.transform.parent = object_transform;
					_scaffold.transform.localPosition = Vector3.up * -width;
					_scaffold.transform.localScale = new Vector3(width, width, width);
					_sparks_points = _scaffold.transform.Find("sparks").GetComponentsInChildren<Transform>();
				}
				else
				{
					state = State.upgrading;
					MaterialsManager.build_object(this);
				}				
			}

			if (state == State.building)
			{
				_ticks++;
				if (_ticks % 10 == 0)
				{
					MonoSingleton<SoundManager>.Instance.play("welder", object_transform.position);
					if (_sparks_points != null)
					{
						Vector3 p = _sparks_points[Random.Range(1, _sparks_points.Length)].position;
						AutoDestroyEffect spark = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/sparks", 2);
						spark.cachedTransform.position = p;
					}
				}
			}

			int length = bc.stage_length;
			// Fraction done; e.g. stage_length 100 with end_time 25 gives 0.75.
			float progress = 1 - end_time / (float)length;
			
			_progress.update_progress(progress, end_time.seconds_to_time());
			if (_current_menu != null && _current_menu.obj == this)
			{
				_current_menu.update_finish_build_buttom(get_finish_gold_cost());
			}
		}
		else
		if (_progress)
		{
			// The timer ran out while a bar was shown: the bar closes and completion is requested
			// through try_upgrade.
			_progress.close();
			Config.request_queue.add_queued_command("try_upgrade", new Hashtable {{"object_id", id}}, null, null);
		}
	}

	protected virtual bool check_speedup()
	{
		// If the user can pay for all remaining time, a full finish_build is queued with that gold
		// and true is returned.
		int gold_need = CostsManager.get_gold_for_seconds_bld(end_time);
		if (gold_need <= Config.app_user.gold)
		{
			Config.request_queue.add_queued_command("finish_build", new Hashtable {{"object_id", id}, {"gold", gold_need}}, null, null);
			return true;
		}
		return false;
	}

	public override Hashtable process_local_speedup(Hashtable json, RequestData request_data)
	{
		// Nothing left to speed up, so the request is dropped.
		if (end_time <= 0)
		{
			request_data.skip();
			return null;
		}
		// A full finish was queued instead, so this partial speed-up is dropped.
		if (check_speedup())
		{
			request_data.skip();
			return null;
		}
		// all gold is processed by this function, so requested gold is now zero
		int gold = CostsManager.get_seconds_for_gold(Config.app_user.gold);
		(json["user"] as Hashtable)["gold"] = 0;
		Hashtable result = to_json_data();
		// All gold is turned into seconds and taken off the timer; e.g. end_time 600 with gold
		// worth 200 seconds leaves 400.
		result["end_time"] = (float)end_time - gold;
		Debug.Log(end_time - gold);
		return result;
	}
	
	public override Hashtable process_local_try_upgrade(Hashtable json, RequestData requset_data)
	{
		// Completes only a running job whose timer has reached zero; finish_build zeroes end_time
		// before calling this.
		if (input == 0 || end_time > 0)
		{
			return null;
		}
		// Clears the active tool if it targets this building, since the object changes class.
		if (Config.field.tool.target_object == this)
		{
			Config.field.set_tool("none");
		}
		
		Baseclass bc = get_input_class();
		
		Config.reward_manager.process_reward("upgrade", bc.costs, json);
		Hashtable result = to_json_data();
		result["input"] = 0;
		result["end_time"] = 0;
		// The finished input class becomes the object's class and both timers reset.
		result["class"] = bc.item_name;

		update_on_upgrade(result, bc);

		if (is_hq)
		{
			StatisticsManager.track_finish_building(base_class.item_name, (int)Config.app_user.rating);
		}
		if (TutorialManager.is_after_tutorial_time)
		{
			StatisticsManager.track_time_event("Built " + base_class.item_name, 
			                                   TutorialManager.after_tutorial_minute, 1);			
		}
		
		// Labels the event "time" for a try_upgrade request and "gold" for any other command, such
		// as finish_build.
		FirstSessionManager.track_event(bc.tag + (bc.level > 1 ? "_upgrade_finish" : "_build_finish"),
		                                requset_data.command == "try_upgrade" ? "time" : "gold");
		
		WorkerManager.StopBuilding(this);
		DronManager.AddDrons();
		
		int exp_for_seconds = CostsManager.get_exp_for_seconds(bc.stage_length);
		(json["user"] as Hashtable)["exp"] = (int)(json["user"] as Hashtable)["exp"] + exp_for_seconds;
		
		Config.gui_manager.spawn_float_text_world("+" + exp_for_seconds, object_transform.position, Config.c_exp, 20);
		
		// A request flagged hide_wall_post skips the finish sound and wall post.
		if (!requset_data.data.ContainsKey("hide_wall_post"))
		{
			on_building_finish(bc);
		}

		string _on_create_event = bc.get_param<string>("_on_create_event");
		if (!string.IsNullOrEmpty(_on_create_event))
		{
			TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent(_on_create_event));
		}

		if (Config.is_mobile)
		{
			// Cancels the reminder that process_local_upgrade scheduled under the class id.
			MonoSingleton<NotificationManager>.Instance.cancel_local_notification(bc.class_id);
		}

		return result;
	}

	protected virtual void update_on_upgrade(Hashtable data, Baseclass new_class){}

	protected virtual void on_building_finish(Baseclass finished_baseclass)
	{
		MonoSingleton<SoundManager>.Instance.play("build_end", object_transform.position);
		int exp_for_seconds = CostsManager.get_exp_for_seconds(finished_baseclass.stage_length);
		// The wall post is offered only when this experience does not bring a level up and AddPost
		// accepts the post.
		if (!User.got_level_up(exp_for_seconds))
		{
			if (WallPostManager.AddPost(PostsList.POST_NEW_BUILD.name, finished_baseclass.tag))
			{
				WallPostDialog.init_wall_post(new Hashtable {
					{"post", PostsList.POST_NEW_BUILD},
					{"tag", finished_baseclass.tag },
					{"params", new object[] {LanguageManager.get_key(finished_baseclass.name), finished_baseclass.level}}
				});
			}
		}
	}
	
	public override Hashtable process_local_finish_build (Hashtable json, RequestData RequestData)
	{
		// Skips when nothing is being built.
		if (input <= 0 || end_time <= 0)
		{
			RequestData.skip();
			return null;
		}
		int gold = (int)RequestData.data["gold"];
		(json["user"] as Hashtable)["gold"] = (int)(json["user"] as Hashtable)["gold"] - gold;
		if ((int)Config.app_user.gold < gold)
		{
			Hashtable data = new Hashtable {
					{"timer", new NoGoldTimerDelegate(get_upgrade_timeleft)},
					{"object", this}
				};
			GenericBaseDialog<NoGoldDialog>.show_dialog(data);
			
			RequestData.skip();
			return null;
		}
		TutorialManager.use_boost = true;
		StatisticsManager.track_use_gold("Finish build", base_class.item_name, gold);
		// Zeroed first so the end_time check in process_local_try_upgrade passes.
		end_time = 0;
		return process_local_try_upgrade(json, RequestData);
	}
        
	public override Hashtable process_local_upgrade (Hashtable json, RequestData request_data)
	{
		// Checks run in order: idle with a next class, a free worker, the required HQ level, then
		// costs; any failure skips the request.
		if (!can_upgrade())
		{
			request_data.skip();
			return null;
		}
		if (!Config.app_user.is_worker_awailable)
		{
			request_data.skip();
			return null;
		}
		Baseclass bc = get_produce_class();
		if (bc.require_hg_level > LimitationManager.current_hg_level)
		{
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("bld_on_field_upgrade_hall", bc.require_hg_level));
			request_data.skip();
			return null;
		}
		Hashtable errors;
		// Pays the create costs into json; if that fails the errors are reported and the request
		// is skipped.
		if (Config.reward_manager.process_reward("create", bc.costs, json, out errors) == null)
		{
			Config.reward_manager.process_errors(errors, request_data);
			request_data.skip();
			return null;
		}
		
		MonoSingleton<SoundManager>.Instance.play("upgrade_start", object_transform.position);
		FirstSessionManager.track_event(bc.tag + "_upgrade_start", string.Empty);
		
		Hashtable result = to_json_data();
		// A timed class starts its timer under the new input id; a zero-length one completes at
		// once, taking the class and the upgrade reward right away.
		if (bc.stage_length != 0)
		{
			result["input"] = bc.class_id;
			result["end_time"] = bc.stage_length;
		}
		else
		{
			result["input"] = result["end_time"] = 0;
			result["class"] = bc.item_name;
			Config.reward_manager.process_reward("upgrade", bc.costs, json);
		}

		if (Config.is_mobile)
		{
			// Reminder keyed by class id, so completion or cancel can remove it.
			MonoSingleton<NotificationManager>.Instance.schedule_local_notification(bc.stage_length, 
			                                                                        LanguageManager.get_key("notification_building_is_upgraded"), 
			                                                                        bc.class_id);
		}

		return result;
	}
	
	public override Hashtable process_local_set_object_level (Hashtable json, RequestData request_data)
	{
		// Jumps straight to the requested level with timers cleared.
		Baseclass bc = class_level_baseclass(base_class, (int)request_data.data["level"]);

		Hashtable result = to_json_data();
		result["input"] = 0;
		result["end_time"] = 0;
		result["class"] = bc.item_name;
		
		update_on_upgrade(result, bc);

		return result;
	}
        
	public override Hashtable process_local_cancel_construction (Hashtable json, RequestData RequestData)
	{
		// An upgrade flag of 0 marks a new building, which is removed on cancel; an upgrade only
		// stops. Either way the cancel reward for the input class's costs is applied and the
		// worker freed.
		int upgrade = (int)RequestData.data["upgrade"];
		Baseclass bc = get_input_class();
		Hashtable result = to_json_data();
		result["input"] = 0;
		result["end_time"] = 0;
		Config.reward_manager.process_reward("cancel", bc.costs, json);
		WorkerManager.StopBuilding(this);
		MonoSingleton<SoundManager>.Instance.play("stop_process", base.transform.position);
		if (upgrade == 0)
		{
			result["remove"] = true;
		}
		
		if (Config.is_mobile)
		{
			MonoSingleton<NotificationManager>.Instance.cancel_local_notification(bc.class_id);
		}
		
		return result;
	}
	
	public override Hashtable process_local_use_item_on_object (Hashtable json, RequestData request_data)
	{
		int item_id = (int)request_data.data["item_id"]; 
		UserItem ui = ItemsManager.by_id(item_id);
		Hashtable result = to_json_data();
		// Consumes one item; on success the timer shrinks by the item's stage_length and may reach
		// zero or less, which tick treats as finished. Without the item the request is skipped.
		if (ItemsManager.add_user_item(json, item_id, -1))
		{
			result["end_time"] = (float)result["end_time"] - ui.baseclass.stage_length;
		}
		else
		{
			request_data.skip();
			return null;
		}
		return result;
	}

	public override void play_death_sound ()
	{
		int size = width;
		// Widths of 3 or more get the large explosion sound.
		if (size >= 3)
		{
			MonoSingleton<SoundManager>.Instance.play("large_explosion", object_transform.position);
		}
		else
		{
			MonoSingleton<SoundManager>.Instance.play("small_explosion", object_transform.position);
		}
	}

	public override void play_event (ReplayEvent ev)
	{
		base.play_event (ev);
		// A replayed DIE event uses die(null), the wreck path.
		if (ev.type == (int)ReplayManager.EventTypes.DIE)
		{
			die(null);
		}
	}

	public override void on_over (BaseTool tool)
	{
		// Hover adds the selection circle and leaving removes it.
		add_selection_circle();
	}
	
	public override void on_out (BaseTool tool)
	{
		remove_selection_circle();
	}

	void add_selection_circle()
	{
		// Scaled from the unrotated class width on both axes; green for the player's own view or
		// player 0, red otherwise.
		float size = base_class.width * Config.CELL_SIZE;
		_selection = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/unit_selection");
		_selection.transform.parent = object_transform;
		_selection.transform.localPosition = Vector3.zero;
		_selection.renderer.material.SetColor("_TintColor", Config.is_player_user() || player == 0 ? Color.green : Color.red);
		_selection.transform.localScale = new Vector3(size, 1, size);
	}

	void remove_selection_circle()
	{
		if (_selection != null)
		{
			Object.Destroy(_selection);
			_selection = null;
		}
	}

}
