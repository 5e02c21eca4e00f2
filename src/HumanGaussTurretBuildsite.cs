/*
 * On upgrade, writes the new class's capacity into the data table under the "output" key.
 */
using System.Collections;

public class HumanGaussTurretBuildsite : HumanGaussTurretBuildsiteBase {

    protected override void update_on_upgrade(Hashtable data, Baseclass new_class) {
        data["output"] = new_class.capacity;
    }

}
