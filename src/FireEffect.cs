/*
 * In the last second before the inherited expiry time, stops the particles and skips the base
 * timer check.
 */
using UnityEngine;

public class FireEffect : AutoDestroyEffect {

    public ParticleSystem particle;

    public void OnEnable() {
        particle.Play();
    }

    public override void Update() {
        if (Time.time > _destroy_timer - 1) {
            if (particle.isPlaying)
                particle.Stop();
        } else {
            base.Update();
        }
    }

}
