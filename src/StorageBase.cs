/*
 * A storage building that passes the prefab the user's money as a fraction of max_money, capped at
 * 1, and only when that fraction changes.
 */
using System;
using UnityEngine;
using ru.nsk.telralix;
using Random = UnityEngine.Random;

public class StorageBase : LootBuilding
{
    /// <summary>
    /// Starting at -1 makes the first tick update the prefab for any non-negative fraction.
    /// </summary>
    private float _last_percets = -1.0f;

    protected override void tick()
    {
        base.tick();
        if (prefab == null) return;

        // capacity cancels out, so money 500 with a max of 2000 gives 0.25.
        var percents = (1.0f * Config.app_user.money) * ((1.0f * capacity) / (1.0f * Config.app_user.max_money)) / capacity;
        percents = Mathf.Min(1.0f, percents);

        if (percents != _last_percets)
        {
            update_prefab(percents);
            _last_percets = percents;
        }
    }

    protected override void play_select_sound()
    {
		MonoSingleton<SoundManager>.Instance.play("hranilishe", object_transform.position);
    }

    public override int object_mask(int caster_player)
    {
        if(player != caster_player)
            return 72;

        return 4;
    }
}
