/*
 * Base for singleton behaviours bound to a timed action that ends at end_time, measured in server
 * seconds. While connected, Update calls refresh every frame; once seconds_left reaches zero,
 * refresh runs on_action_end and disables the component, so Unity stops calling Update. end_time
 * is 0 here, so unless a subclass overrides it the action is never enabled.
 */
using UnityEngine;

public class TimedActionManager<T> : MonoSingleton<T> where T : MonoBehaviour
{
    #region life cycle

    public virtual void init()
    {
    }

    public virtual void refresh()
    {
        if (action_enabled)
        {
        }
        else
        {
            //End action if it's still running.
            on_action_end();

            //Disable script, no need running Update()
            enabled = false;
        }
    }

    protected virtual void on_action_end()
    {
    }

    public void Update()
    {
        if (Config.is_connected)
        {
            refresh();
        }
    }

    #endregion

    #region params

    public virtual int seconds_left
    {
        get
        {
            // Clamped at zero, so an end_time already in the past reads 0 rather than a negative
            // number.
            return Mathf.Max(0, end_time - Config.scene.server_time);
        }
    }

    public virtual bool action_enabled
    {
        get
        {
            return (seconds_left > 0);
        }
    }

    protected virtual int end_time
    {
        get { return 0; }
    }

    #endregion
}
