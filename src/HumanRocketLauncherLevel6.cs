/// <summary>
/// HumanRocketLauncherLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel6 : HumanRocketLauncherLevel6Base {
}
