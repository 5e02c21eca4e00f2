/// <summary>
/// HumanRocketLauncher has an empty body, so its base supplies all behavior.
/// </summary>
public class HumanRocketLauncher : HumanRocketLauncherBase {
}
