/*
 * Marks a loot building as the headquarters, queues a "try_drop" request with its position, and
 * gives it a larger shadow and its own selection sound.
 */
using System.Collections;
using UnityEngine;

public class HeadquarterBase : LootBuilding
{
    public override bool is_hq
    {
        get
        {
            return true;
        }
    }

    protected override void try_drop()
    {
        string _command = "try_drop";
        Hashtable _data = new Hashtable();
        _data.Add("key", "destroy_hq_bld_chance");
        _data.Add("position", object_transform.position);
        Config.request_queue.add_queued_command(_command, _data);
    }

    public override Vector3 shadow_size
    {
        get
        {
            // The shadow is 20% larger than the footprint on both axes.
            return new Vector3(width * Config.CELL_SIZE * 1.2f, 0f, height * Config.CELL_SIZE * 1.2f);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2(2f, -2f);
        }
    }

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("shtab", object_transform.position);
    }
}
