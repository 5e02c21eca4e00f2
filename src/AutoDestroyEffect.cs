/*
 * Runs a pooled effect on a timer. init sets an expiry time, and once it passes, Update hands the
 * effect back to EffectsManager to be disabled. Real destruction tells the manager to drop the
 * effect unless the application is quitting.
 */
using UnityEngine;

public class AutoDestroyEffect : CachedBehaviour {

	public string effect_path;

    protected float _destroy_timer;
	private float _destroy_timeout = 1.0f;

    public bool inactive;

	public virtual float destroy_timeout {
        set {
            _destroy_timeout = value;
        }
        get {
            return _destroy_timeout;
        }
	}

	public void init() {
		// A timeout of zero or less sets the expiry to float.MaxValue, so the effect never expires
		// by itself.
		if (destroy_timeout > 0) {
			_destroy_timer = Time.time + destroy_timeout;
		} else {
			_destroy_timer = float.MaxValue;
		}
        inactive = false;
	}

	public virtual void Update () {
	    if (Time.time > _destroy_timer) {
            destroy();
        }
	}

    public void reset_timer() {
        _destroy_timer = Time.time + destroy_timeout;
    }

    public void destroy() {
        MonoSingleton<EffectsManager>.Instance.disable_effect(this);
    }

	// On destroy, delete memory as well
	public virtual void OnDestroy() {
		if(!Config.quiting)
			MonoSingleton<EffectsManager>.Instance.destroy_effect(this);
	}

}
