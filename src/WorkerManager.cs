/*
 * Tracks builder workers in two static pools, free and engaged, and assigns them to buildings.
 * AddWorkerToStage first looks for the worker already on that object, then for the first free one.
 * If neither exists and the engaged count is below the user's limit, it creates a worker at the
 * headquarter. The worker then moves from the free pool to the engaged pool and is sent to the
 * object. StopBuilding and OnAttack send workers back to the headquarter, found through the tag
 * cache or, failing that, a scan of field objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorkerManager
{
    private static List<WorkerBase> _freeWorkers = new List<WorkerBase>();
    private static List<WorkerBase> _engagedWorkers = new List<WorkerBase>();

	public static int InWorkCount
	{
		get
		{
			// Counts engaged workers plus queued create and upgrade requests for staged objects,
			// so queued requests also count as busy workers.
			return _engagedWorkers.Count + workers_in_queue;
	    }
	}
	
	private static int workers_in_queue
	{
		get
		{
			int cnt = 0;
			Config.request_queue.with_commands("create",(req)=>{
                Baseclass bc = ObjectBase.class_baseclass_from_name(req.data["class"].ToString());
                // Only classes with a positive stage_length need a worker.
                if(bc.stage_length > 0)
                {
                    cnt++;
                }
			});
            
			Config.request_queue.with_commands("upgrade",(req)=>{
                int new_id = int.Parse(req.data["object_id"].ToString());
                // Upgrade requests are matched to the existing field object by id, and that
                // object's class decides whether a worker is needed.
                ObjectBase obj = (Config.field._id_to_object[new_id] as ObjectBase);
                if(obj && obj.base_class.stage_length > 0)
                {
                    cnt++;
                }
			});
			
			return cnt;
		}
	}

    public static void AddWorkersToStage()
    {
        foreach (var w in _engagedWorkers)
        {
            w.startBuilding();
        }
    }
	
    static ObjectBase headquarter = null;
    
    private static bool add_object(UnitBase obj)
    {
        if (obj == null)
        {
            return false;
        }
        ParentManager.set_objects_parent(obj.transform);
        obj.load_prefab();
        obj.init();
        
        return true;
    }
    
    public static bool AddWorkerToStage(ObjectBase obj)
    {
        WorkerBase worker = FindWorkerByObject(obj);
        if (worker == null)
        {
            CreateObject(obj);
        }

        StartBuilding(obj);
        // Returns true even when no worker could be created; in that case StartBuilding finds no
        // worker and does nothing.
        return true;
    }
    
    private static WorkerBase CreateObject(ObjectBase obj)
    {
        // At the max_workers limit no new worker is created, and null is returned.
        if (_engagedWorkers.Count == Config.app_user.max_workers)
            return null;
		
        WorkerBase worker = FindWorkerByObject(obj);
        if (worker == null)
        {
            Baseclass bc = Shoppables.get_by_id(SharedConfig.worker_id);
            worker = bc.get_new_instance() as WorkerBase;
            worker.set_position(Headquarter.x, Headquarter.y+2);
            // Putting the new worker in the free pool lets StartBuilding, which searches again,
            // pick it up.
            add_object(worker);
            _freeWorkers.Add(worker);
        }
        return worker;
    }
    
    public static void Reset()
    {
        foreach (var w in _engagedWorkers)
        {
            GameObject.DestroyImmediate(w);
        }
        _engagedWorkers.Clear();
        _engagedWorkers.TrimExcess();
        Config.app_user.used_workers = 0;

        foreach (var w in _freeWorkers)
        {
            GameObject.DestroyImmediate(w);
        }
        _freeWorkers.Clear();
        _freeWorkers.TrimExcess();
    }
    
    private static void StartBuilding(ObjectBase build)
    {
        WorkerBase worker = FindWorkerByObject(build);
        if (worker)
        {
            worker.target = build;
            worker.is_working = true;
            worker.StartMoving();
            worker._player = (int)PlayerType.Me;
            // Removing from the free list does nothing for a worker that is already engaged, and
            // the index check keeps duplicates out of the engaged list.
            _freeWorkers.Remove(worker);

            if (_engagedWorkers.FindIndex((result) => result == worker) == -1)
            {
                _engagedWorkers.Add(worker);
            }
        }
    }
    
    public static void OnAttack()
    {
        foreach (var w in _engagedWorkers)
        {
            if (w != null)
            {
                w.is_working = false;
                w.stop(true);
                w.target = Headquarter;
                w.StartMoving();
            }
        }
    }
    
    public static void StopBuilding(ObjectBase building)
    {
        WorkerBase worker = FindWorkerByObject(building);
        if (worker != null)
        {
            _engagedWorkers.Remove(worker);
            _freeWorkers.Add(worker);
            worker.is_working = false;
            worker.stop(true);
            worker.target = Headquarter;
            worker.StartMoving();
        }
    }
    
    public static void RemoveWorkerFromStage(WorkerBase worker)
    {
        worker.destroy();
        _freeWorkers.Remove(worker);
        _engagedWorkers.Remove(worker);
    }
    
    private static WorkerBase FindWorkerByObject(ObjectBase obj)
    {
        // An engaged worker whose target has the same id is returned first. Otherwise the first
        // free worker is returned, or null if the free pool is empty.
        foreach (var w in _engagedWorkers)
        {
            if (w.target.id == obj.id)
            {
                return w;
            }
        }

        WorkerBase workerBase = null;
        if (_freeWorkers.Count > 0)
        {
            workerBase = _freeWorkers[0];
        }

        return workerBase;
    }

	public static ObjectBase Headquarter
	{
		get
		{
	        // The headquarter is looked up again on every access. It is taken first from the tag
	        // cache under "hg", then from a scan for an object whose type derives from
	        // HeadquarterBase; the base type itself does not match. It is null if neither finds
	        // one.
	        List<ObjectBase> headquarters = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "hg");
	        if(headquarters != null && headquarters.Count > 0)
			    headquarter = headquarters[0];
            else
                headquarter = null;
	        if (headquarter == null)
	        {
	            foreach(KeyValuePair<int, ObjectBase> entry in Config.field._id_to_object)
	            {
	                if(entry.Value.GetType().IsSubclassOf(typeof(HeadquarterBase)))
	                {
	                    headquarter = entry.Value;
	                    break;
	                }
	            }
	        }
	        return headquarter;
	    }
	}
    
    public static void NoWorkerDialog(SimpleDelegate callback, out ObjectBase _bld_to_upgrade)
    {
        float min = float.PositiveInfinity;
        _bld_to_upgrade = null;
        
        foreach(KeyValuePair<int, ObjectBase> entry in Config.field._id_to_object)
        {
            // Picks the upgrading building with the earliest end_time. If no building is
            // upgrading, no dialog is shown and the out value stays null.
            if(entry.Value.is_building && (entry.Value as BuildingBase).is_upgrading 
                && (entry.Value as BuildingBase).end_time < min)
            {
                _bld_to_upgrade = entry.Value;
                min = _bld_to_upgrade.end_time;
            }
        }
        
        if(_bld_to_upgrade == null)
            return;
        
        Hashtable h = new Hashtable();
        h.Add("description", LanguageManager.get_key("speedup_production_dialog_desc", LanguageManager.get_key(_bld_to_upgrade.base_class.name)));
        h.Add("title", LanguageManager.get_key("speedup_production_dialog_title"));
        h.Add("callback", callback);
        h.Add("building", _bld_to_upgrade as BuildingBase);
        h.Add("icon", _bld_to_upgrade.base_class.shop_icon);
        GenericBaseDialog<SpeedUpProductionDialog>.show_dialog(h);
    }
}
