/*
 * Exposes typed read-only accessors over an upgrade's parameter table, each looked up by key
 * through get_param from AbstractBaseclass.
 */
using System;
using System.Collections;
using JsonFx.Json;

public class UpgradeBaseclass : AbstractBaseclass {
	public UpgradeBaseclass(Type base_type, Hashtable data) : base(base_type, data)
	{
	}

	public string name
	{
		get { return get_param<string>("_name"); }
	}

	public string description
	{
		get { return get_param<string>("_description"); }
	}

	public int class_id
	{
		get { return get_param<int>("_id", 1); }
	}

	public string shop_icon
	{
		get { return get_param<string>("_shop_icon"); }
	}

	public string prefab_preview
	{
		get { return get_param<string>("_preview_prefab_path"); }
	}

	public float preview_scale
	{
		get { return get_param<float>("_preview_scale", 1); }
	}

	public int max_level
	{
		get { return get_param<int>("_max_level", 1); }
	}

	public int get_total_stage_length(int level)
	{
		// Levels are 1-based: level 1 reads index 0 of _stage_lengths, and level 0 or a level
		// above the array length throws IndexOutOfRangeException.
		return get_param<int[]>("_stage_lengths")[(level - 1)];
	}

	public int get_required_level(int level)
	{
		// Uses the same 1-based indexing into _require_levels, so level 3 reads index 2.
		return get_param<int[]>("_require_levels")[(level - 1)];
	}

	public RewardData costs
	{
		get { return get_param<RewardData>("_costs"); }
	}

}
