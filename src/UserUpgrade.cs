/*
 * Holds one upgrade's level and chosen skill index, with its definition looked up by id in the
 * constructor.
 */
using System.Collections;
using UnityEngine;

public class UserUpgrade
{
	public int upgrade_id;
	public int skill_index
	{
		get { return _skill_index; }
		set { _skill_index = value; }
	}
	public PInt level;
	public UpgradeBaseclass baseclass;
	private int _skill_index;
	public UserUpgrade(int upgrade_id)
	{
		this.upgrade_id = upgrade_id;
		baseclass = UpgradesList.get_by_id(upgrade_id);
	}
	
	public Hashtable to_json_data()
	{
		Hashtable data = new Hashtable();
		data["upgrade_id"] = upgrade_id;
		data["level"] = (int)this.level;
		data["skill_index"] = skill_index;
		return data;
	}
	
	public void from_json_data(Hashtable data)
	{
		level = int.Parse(data["level"].ToString());
		// skill_index is optional; when it is absent, it keeps its earlier value, which is 0 for a
		// new instance.
		if (data.ContainsKey("skill_index"))
		{
			_skill_index = int.Parse(data["skill_index"].ToString());
		}
    }
}
