/// <summary>
/// HumanRocketLauncherLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel7 : HumanRocketLauncherLevel7Base {
}
