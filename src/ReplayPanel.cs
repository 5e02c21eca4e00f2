/*
 * Drives the HUD during a replay. Update shows the seconds left from ReplayManager, and when they
 * reach zero it calls on_replay_end a single time, guarded by _ended. That end step clears the
 * field, shows the overlay, and hides the timer and the replay and speed buttons. on_mode_changed
 * and on_replay reset the panel and the end latch, and on_speed steps Time.timeScale through a
 * fixed cycle.
 */
using UnityEngine;

public class ReplayPanel : BaseGuiElement {
    public UIButtonMessage replay_btn;
    public UIButtonMessage replay_btn2;
    public UIButtonMessage replay_speed_btn;
    public UIButtonMessage return_home;
    public UILabel text;
    public UILabel time;
    public UILabel replay_id;
    public GameObject stars_container;
    public GameObject overlay_container;
    public GameObject time_container;

    public DestructionPanel destruction;
	
	/// <summary>
	/// Latch so the end-of-replay handling runs only once per playback.
	/// </summary>
	private bool _ended = false;

    public ReplayPanel() {

    }

    public override void Start() {
        // Both replay buttons call the same handler; the method name strings must match the
        // methods below.
        setup_button(replay_btn, "on_replay", LanguageManager.get_key("replay_rewind_btn"), "text");
        setup_button(replay_btn2, "on_replay", LanguageManager.get_key("replay_rewind_btn"), "text");
        setup_button(return_home, "on_home", LanguageManager.get_key("replay_home_btn"), "text");
    }

    public void Update() {
        // While time remains, the label is redrawn every frame.
        if (MonoSingleton<ReplayManager>.Instance.seconds_left > 0) {
            time.text = StringHelper.seconds_to_time(MonoSingleton<ReplayManager>.Instance.seconds_left, 4);
        } else if (!_ended) {
			_ended = true;
			on_replay_end();
		}
    }

    public void on_replay_start() {
        text.text = LanguageManager.get_key("replay_title");
        time_container.SetActive(true);
        replay_speed_btn.gameObject.SetActive(true);
        replay_btn.gameObject.SetActive(true);
    }

    void on_replay_end() {
        Config.field.clear_field();
        overlay_container.SetActive(true);
        time_container.SetActive(false);
        replay_speed_btn.gameObject.SetActive(false);
        replay_btn.gameObject.SetActive(false);

        text.text = string.Empty;
        time.text = string.Empty;
    }

    public void on_mode_changed()
    {
        destruction.reset();
        overlay_container.SetActive(false);
        // Restores normal game speed and the "1x" label so a faster speed does not carry into the
        // next replay.
        Time.timeScale = 1f;

        setup_button(replay_speed_btn, "on_speed", "1x", "text");

        if (!string.IsNullOrEmpty(MonoSingleton<ReplayManager>.Instance.current_replay_filename))
            replay_id.text = MonoSingleton<ReplayManager>.Instance.current_replay_filename;
        else
            replay_id.text = string.Empty;
		
		_ended = false;
    }

    void on_replay() {
		// The latch is cleared before reloading so the new playback can end again.
		_ended = false;
        MonoSingleton<ReplayManager>.Instance.reload_current_replay();
        destruction.reset();
        overlay_container.SetActive(false);
    }

    /// <summary>
    /// Cycles 1 → 2 → 4 → 0.5 → 1. Any other value resets to 1, and the label shows the new value,
    /// for example "2x". Time.timeScale changes the speed of the whole game.
    /// </summary>
    void on_speed() {
        if (Time.timeScale == 1f)
            Time.timeScale = 2f;
        else if (Time.timeScale == 2f)
            Time.timeScale = 4f;
        else if (Time.timeScale == 4f)
            Time.timeScale = 0.5f;
        else
            Time.timeScale = 1f;

        setup_button(replay_speed_btn, "on_speed", Time.timeScale.ToString() + "x", "text");
    }

    void on_home() {
        Config.scene.return_home();
    }
}
