using UnityEngine;

/// <summary>Base of the main Scene: restarting reloads the current level, and quitting is flagged in Config.</summary>
public class BaseScene : MonoBehaviour
{
    public virtual void restart_game()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    protected virtual void OnApplicationQuit()
    {
        Config.quiting = true;
    }
}
