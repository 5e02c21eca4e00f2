/*
 * Relays a wall's destruction to the on_wall_destoyed delegate; nothing happens when no handler is
 * attached.
 */
using UnityEngine;

public static class GlobalEventManager
{
    public static OnWallDestory on_wall_destoyed;

    public static void wall_destroyed(ObjectBase wall)
    {
        if (on_wall_destoyed != null)
        {
            on_wall_destoyed(wall);
        }
    }
}
