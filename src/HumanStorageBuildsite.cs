/*
 * Once materials load, finds the prefab's bar child and sets its z scale to zero. The shadow
 * covers 90% of the footprint in each direction, with a fixed margin.
 */
using UnityEngine;

public class HumanStorageBuildsite : HumanStorageBuildsiteBase {

    Transform _bar_transform;

    public override void on_materials_loaded() {
        // The base load runs first, before the bar transform is looked up and changed.
        base.on_materials_loaded();
        _bar_transform = _prefab.FindChild("bar");
        _bar_transform.localScale = new Vector3(1, 1, 0);
    }

    public override Vector3 shadow_size {
        get {
            // For example, a 3 by 3 footprint gives a shadow 2.7 cells wide in each direction.
            return new Vector3(width * Config.CELL_SIZE * 0.9f, 0, height * Config.CELL_SIZE * 0.9f);
        }
    }

    public override Vector2 shadow_margin {
        get {
            return new Vector2(0.7f, -0.71f);
        }
    }
}
