/*
 * Pairs an item id and owned count with its shop definition, looked up once in the constructor. It
 * also derives a count that subtracts requests still waiting in Config.request_queue.
 */
using System.Collections;

public class UserItem
{
	public int item_id;
    public PInt count;
    public int visible;

	public Baseclass baseclass;

	public UserItem(int item_id, int count)
	{
		this.item_id = item_id;
		this.count = count;

		baseclass = Shoppables.get_by_id(item_id);
	}

    private static string[] COMMAND_AFFECT_UNIT_COUNT = new string[] { "deploy_unit", "use_item" };
	
	public Hashtable to_json_data()
	{
		Hashtable data = new Hashtable();
		data["item_id"] = item_id;
		data["count"] = count;
		return data;
	}

    public int stack
    {
        get { return this.baseclass.stack; }
    }

    public int count_with_queue
    {
        get
        {
            // Each queued deploy_unit or use_item request whose item_id matches subtracts one,
            // whatever amount it carries. For example, count 5 with two such queued requests gives
            // 3.
            int count = this.count;         
            // A scratch tally, reset on every read and filled by CheckUnitsCount, which is passed
            // as the callback for each command type.
            _units_in_queue = 0;
            foreach (string command in COMMAND_AFFECT_UNIT_COUNT)
            {
                Config.request_queue.with_commands(command, CheckUnitsCount);
            }

            return count - _units_in_queue;

        }
    }

    private void CheckUnitsCount(RequestData r)
    {
        if ((int)r.data["item_id"] == item_id)
        {
            _units_in_queue++;
        }
    }

    private int _units_in_queue;

    public bool is_inventory
    {
        get { return baseclass.item_category == "inventory"; }
    }

    public bool is_unit
    {
        get { return baseclass.item_category == "units"; }
    }
}
