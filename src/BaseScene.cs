using UnityEngine;

/// <summary>Base of the main Scene: restarting reloads the current level, and quitting is flagged in Config.</summary>
public class BaseScene : MonoBehaviour
{
    public virtual void restart_game()
    {
        // The error dialog stops the time; the reloaded scene's start (Invoke init_api) runs in time again.
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevelName);
    }

    protected virtual void OnApplicationQuit()
    {
        Config.quiting = true;
    }
}
