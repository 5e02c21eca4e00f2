/*
 * Sizes the lab build site's shadow to its full footprint. The x margin grows with width and the y
 * margin stays fixed at -4.
 */
using UnityEngine;

public class HumanLabBuildsite : HumanLabBuildsiteBase {
    public override Vector3 shadow_size {
        get {
            return new Vector3(width * Config.CELL_SIZE * 1f, 0, height * Config.CELL_SIZE * 1f);
        }
    }

    public override Vector2 shadow_margin {
        get {
            // For example, width 4 gives an x margin of 2.8.
            return new Vector2(width * 0.7f, -4f);
        }
    }
}
