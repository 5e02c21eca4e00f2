/// <summary>
/// Drives the timed gold offer shown on the resources panel, with its end time from SharedConfig.
/// action_enabled is true only while time remains and the start time has passed. init binds the
/// timer label and must run before refresh. refresh shows the container on the first active tick
/// and then updates the countdown. When the offer stops being active, refresh calls on_action_end
/// once, which hides the container and refreshes the GUI.
/// </summary>
public class GoldsActionManager : TimedActionManager<GoldsActionManager>
{
    private UILabel timer;
    private bool enabled;

    protected override int end_time { get { return SharedConfig.golds_action_end_time; } }

    protected override void on_action_end()
    {
        Config.gui_manager.refresh_gui();
        Config.gui_manager.resources_panel.gold_action_container.SetActive(false);
    }

    public void show_dialog()
    {
        if (action_enabled)
            GenericBaseDialog<GoldsShopDialog>.show_dialog();
    }

    public override bool action_enabled
    {
        get { return seconds_left > 0 && SharedConfig.golds_action_start_time <= Config.scene.server_time; }
    }

    public override void init()
    {
        timer = Config.gui_manager.resources_panel.gold_action_container.GetComponentsInChildren<UILabel>(true)[0];
    }

    public override void refresh()
    {
        if (action_enabled)
        {
            if (!enabled)
            {
                enabled = true;
                Config.gui_manager.resources_panel.gold_action_container.SetActive(true);
                Config.gui_manager.refresh_gui();
            }

            timer.text = StringHelper.seconds_to_timer(seconds_left);
        }
        else
        {
            if (enabled)
            {
                enabled = false;
                on_action_end();
            }
        }
    }
}
