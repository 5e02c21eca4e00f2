/*
 * Handles a wall building with a box collider over its full footprint and no shadow, smoke or
 * drop. After a local upgrade it waits a frame and clicks a nearby wall. Once a wall level has
 * been upgraded through the info window, later upgrades of that level are queued directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WallBase : BuildingBase {

	private ObjectBase building_to_upgrade;
	/// <summary>
	/// These are indices into m_wallCrossMask: first the side neighbours (-1,0), (0,1), (0,-1) and
	/// (1,0), then the wall's own cell, then the four diagonals.
	/// </summary>
	private static int[] m_wallCrossOrder = { 1, 5, 3, 7, 4, 0, 2, 8, 6 };
	/// <summary>
	/// This list is static, so all walls share it for the life of the app.
	/// </summary>
	private static List<int> _upgraded_levels = new List<int>();

	/// <summary>
	/// Holds nine (x, y) offsets built x first, so index = (x+1)*3 + (y+1); index 4 is (0, 0) and
	/// index 7 is (1, 0).
	/// </summary>
	private static int[][] m_wallCrossMask = (new Func<int[][]>(() => {
		List<int[]> _arr = new List<int[]>();
		for (int x = -1; x < 2; x++) {
			for (int y = -1; y < 2; y++) {
				_arr.Add(new int[] { x, y });
			}
		}
		return _arr.ToArray();
	}))();

	#region Setups
	public override float bounds_padding {
		get { return 0; }
	}

    protected override void spawn_smoke() { }

    public override void add_collider() {
		BoxCollider b = gameObject.AddComponent<BoxCollider> ();
		b.size = new Vector3 (
			Config.CELL_SIZE * base_class.width, 
			Config.CELL_SIZE,
			Config.CELL_SIZE * base_class.height
		);
		// The box is one cell tall and raised half a cell, so its bottom sits at the object's
		// origin.
		b.center = new Vector3 (0, 0.5f*Config.CELL_SIZE, 0);
	}

	public override bool is_wall {
		get { return true; }
	}

	public override int grid_store_flag {
		get { return GRID_STORE_WALL | GRID_STORE_BUILD_WALL; }
	}

	public override void die(ObjectBase killer) {
		base.die (killer);
		GlobalEventManager.wall_destroyed (this);
		DestructionManager.walls++;
	}

	public override void load_prefab() {
		add_minimap ();
		if (id < 0)
			base.load_prefab ();
	}

	public override void on_prefab_loaded() {
		Transform particle = _prefab.Find ("small_center");
		particle.localPosition = Vector3.zero;
	}

	public override void attack_destroy() {
		destroy ();
		SendMessage ("on_destroy", SendMessageOptions.DontRequireReceiver);
	}

	public override void play_destroy_effect() {
		Config.field_camera.shake(0.8f, 0.01f, 5f);
		AutoDestroyEffect effect = MonoSingleton<EffectsManager>.Instance.spawn_effect ("Prefubs/Misc/Particles/DerbisSmall", 4f);
		effect.cachedTransform.position = object_transform.position;
	}

	public override void add_shadow() { }
	#endregion
	public override int object_mask(int caster_player) {
		if (player != caster_player)
			return 1 << 4;
		else
			return 1 << 2;
	}

	#region Upgrades
	private IEnumerator upgrade_cross_origin_walls() {
		// Waits one frame, so the search runs after process_local_upgrade has returned.
		yield return null;

		WallBase lowes_level_wall = null;
		WallBase highest_equal_level_wall = null;
		foreach (int orderindex in m_wallCrossOrder) {
			// Reaching the own cell ends the search if a side neighbour held a wall, so diagonals
			// count only when none did.
			if (orderindex == 4 && (lowes_level_wall != null || highest_equal_level_wall != null)) {
				break;
			}
			int y = m_wallCrossMask[orderindex][1];
			int x = m_wallCrossMask[orderindex][0];
			WallBase wb = Config.field.get_object_at(this.x+x, this.y+y, false) as WallBase;
			if(wb!=null){
				if(lowes_level_wall == null||lowes_level_wall.base_class.level>wb.base_class.level){
					lowes_level_wall = wb;
				}
				if(wb.base_class.level == this.base_class.level){
					// Among walls at this wall's level, a later one replaces the current pick if
					// its x or y is larger.
					if(highest_equal_level_wall == null||highest_equal_level_wall.x<wb.x||highest_equal_level_wall.y<wb.y){
						highest_equal_level_wall = wb;
					}
				}
			}
		}
		
		// The click lands on the chosen same-level wall, or else the lowest-level wall, or else
		// this wall.
		Config.field.tool.process_click ((highest_equal_level_wall??lowes_level_wall??this).x, (highest_equal_level_wall??lowes_level_wall??this).y);
	}

	public override Hashtable process_local_upgrade (Hashtable json, RequestData request_data)
	{
		Config.field.StartCoroutine (upgrade_cross_origin_walls ());
		return base.process_local_upgrade (json, request_data);
	}

	#endregion

	protected override void try_drop() {

	}

	public override void show_info_window(bool is_upgrade){
		if(is_upgrade) {
			// The first upgrade of a given level opens the normal window and records the level.
			// Later ones queue the upgrade at once, or show the no-worker dialog when no worker is
			// free.
			if(_upgraded_levels.Contains(base_class.level)){
				if (!Config.app_user.is_worker_awailable ) {
					WorkerManager.NoWorkerDialog(start_new_build,out building_to_upgrade);
				} else {
					Config.request_queue.add_queued_command("upgrade", new Hashtable() {{ "object_id", id }});
				}
				return;
			}else
				_upgraded_levels.Add(base_class.level);
		}
		base.show_info_window(is_upgrade);
	}

	private void start_new_build(){
		// building_to_upgrade is filled by the no-worker dialog. If it still has time left, its
		// finish_build is queued ahead of this wall's upgrade and paid from the remaining seconds.
		if (building_to_upgrade.end_time > 0) { // speedup upgrade
			Config.request_queue.add_queued_command("finish_build", new Hashtable { { "object_id", building_to_upgrade.id },
				{ "gold", CostsManager.get_gold_for_seconds(building_to_upgrade.end_time) } 
			});
		}
		Config.request_queue.add_queued_command("upgrade", new Hashtable() {{ "object_id", id }});
		_upgraded_levels.Add(base_class.level);
	}
}
