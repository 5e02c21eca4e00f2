/*
 * The preloader scene's screen: dialog_container is where preloader dialogs (PreloaderOfflineDialog)
 * are put; set_progress shows bundle download progress in Kb with the preloader_progress_bar_text
 * format.
 */
using UnityEngine;

public class PrealoderGUI : MonoSingleton<PrealoderGUI>
{
    public Transform dialog_container;
    public UILabel progress_label;
    public UISlider progress_bar;
    public UILabel status_label;

    public void Start()
    {
        if (dialog_container == null)
            dialog_container = transform;
        if (status_label != null)
            status_label.text = LanguageManager.get_key("preloader_connection");
    }

    public void set_progress(float progress, uint loaded_bytes, uint total_bytes)
    {
        if (progress_bar != null)
            progress_bar.value = Mathf.Clamp01(progress);
        if (progress_label != null)
            progress_label.text = LanguageManager.get_key("preloader_progress_bar_text", loaded_bytes / 1024, total_bytes / 1024);
    }
}
