/// <summary>
/// HumanRocketLauncherLevel8 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel8 : HumanRocketLauncherLevel8Base {
}
