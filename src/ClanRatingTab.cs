/*
 * Clan rating tab: init subscribes to the clan tops callback and asks TopsManager to load. When
 * data arrives, one row per clan is built in the grid, the scrollbar is hidden if the rows fit,
 * and the finish callback runs.
 */
using UnityEngine;
using System.Collections;

public class ClanRatingTab : DialogTab
{
	public UIScrollBar scroll;
	public UIGrid grid;

	SimpleDelegate on_init_finished;

	int max_elements = 7;
	
	public override void init(Hashtable data, SimpleDelegate on_finished = null) {
		base.init(data, null);

		if(on_finished!=null) {
			on_init_finished = on_finished;
		}
		TopsManager.on_load_clans_callback+=on_clans_loaded;
		TopsManager.load_tops_data();
	}
	
	
	void on_clans_loaded(Hashtable json) {
		
		if(json!=null) {
			GameObject prefab = ResourcesManager.GetPrefab(ItemPrefabPath) as GameObject;
			
			grid.sorting = UIGrid.Sorting.Alphabetic;
			
			foreach(DictionaryEntry entry in json) {
				GameObject instance = NGUITools.AddChild(grid.gameObject, prefab);
				
				Hashtable data = entry.Value as Hashtable;
				// Rows are named by their position so the grid's name-based sorting places them.
				instance.name = data["position"].ToString().PadLeft(10, '0');
				RatingClanItem item = instance.GetComponent<RatingClanItem>();
				item.init(entry.Value as Hashtable );
			}
			
			grid.Reposition();
			
			if(json.Count <= max_elements) {
				scroll.gameObject.SetActive(false);
			}
			scroll.value = 0;
		}
		
		// This runs even when json is null, so the caller is still told that init ended.
		if(on_init_finished != null) {
			on_init_finished();
		}
	}

	protected string ItemPrefabPath {
		get { return "UIItems/RatingClanItem"; }
	}
}
