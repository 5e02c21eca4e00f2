/// <summary>
/// HumanRocketLauncherLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel3 : HumanRocketLauncherLevel3Base {
}
