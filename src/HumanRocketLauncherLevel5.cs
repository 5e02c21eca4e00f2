/// <summary>
/// HumanRocketLauncherLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel5 : HumanRocketLauncherLevel5Base {
}
