/*
 * Gives the build site a cone shadow. Its size is the footprint in world units, multiplied by the
 * class scale, and it has a fixed margin of 0.7 and -0.7.
 */
using UnityEngine;

public class HumanPlasmaTurretBuildsite : HumanPlasmaTurretBuildsiteBase {
    protected override Vector2 shadow_style {
        get {
            return BuildingShadowManager.DEFAULT_CONE;
        }
    }

    public override Vector3 shadow_size {
        get {
            float scale = base_class.scale;
            // For example, width 2, height 2 and scale 1 make a shadow exactly two cells wide in x
            // and in z.
            return new Vector3(width * Config.CELL_SIZE * 1f * scale, 0, height * Config.CELL_SIZE * 1f * scale);
        }
    }

    public override Vector2 shadow_margin {
        get {
            return new Vector2(0.7f, -0.7f);
        }
    }
}
