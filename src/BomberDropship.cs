/*
 * Flies a bomber across the field after an optional delay and drops bombs during part of the
 * flight. It then climbs away, destroys itself at 5.5 seconds and reports bomber_away to the
 * tutorial.
 */
using UnityEngine;
using System.Collections;

public class BomberDropship : MonoBehaviour {
	
	public float launch_delay;
    public float fly_time;
    public float bomb_timer;
	
	private void Start() {
        AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.volume = SettingsManager.sound_volume;
	}
	
	// Update is called once per frame
	void Update()  {
        // launch_delay is counted down first, and flight time only builds up once the delay
        // reaches zero.
        if (launch_delay > 0) {

			launch_delay-=Time.deltaTime;
			return;
        }
        fly_time += Time.deltaTime;

        transform.Translate(Vector3.right * Time.deltaTime * 50, Space.World);
        // After 3 s the climb speed grows with time: it is 20 units per second at 4 s and 40 at 5
        // s.
        if (fly_time > 3) {
            transform.Translate(Vector3.up * Time.deltaTime * (fly_time - 3) * 20, Space.World);
        }

	    if (fly_time > 5.5f)
        {
            Object.Destroy(gameObject);
	        TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("bomber_away"));
	    }
        // Between 1.5 and 4 s a bomb drops whenever bomb_timer reaches zero, then the timer is set
        // back to 0.3 s. When bomb_timer starts at zero, the first bomb falls at 1.5 s and about
        // nine fall in the window.
        if (fly_time>1.5f && fly_time<4) {

            if (bomb_timer <= 0) {
                spawn_bomb();
                bomb_timer = 0.3f;
            }
            else {
                bomb_timer -= Time.deltaTime;
            }
        }
    }

    private void spawn_bomb() {
        GameObject _bomb = ResourcesManager.GetInstatinatedPrefab("Prefubs/Units/Human/bomb");
        _bomb.transform.position = transform.position;
		
		// The bomb aims at the ground point straight below the bomber and carries one damage
		// effect built from string settings and owned by player 0.
		Vector3 target = transform.position;
		target.y=0;
		SkillProjectile _bomb_scr = _bomb.GetComponent<SkillProjectile>();
        SkillEffectDamage damage = new SkillEffectDamage();
        damage.load_data(new Hashtable { { "value", "100" }, { "radius", "35" }, { "target", "248" } });
        damage.caster_player = 0;
        damage.skill = new FakeSkill(504, 0, 1);
        _bomb_scr.effects = new ISkillEffect[] { damage };
		_bomb_scr.speed =50;

        _bomb_scr.hit_effect = "Prefubs/Skills/nuclear_explosion";
		_bomb_scr.hit_effect_timer = 1;
		_bomb_scr.set_target_position (target);
    }
}
