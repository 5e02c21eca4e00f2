/// <summary>
/// HumanRocketLauncherLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanRocketLauncherLevel4 : HumanRocketLauncherLevel4Base {
}
