/// <summary>
/// HumanRocketLauncherLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel2 : HumanRocketLauncherLevel2Base {
}
