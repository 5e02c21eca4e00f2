/*
 * Fires homing rockets at nearby valid targets once any of them comes within an activation
 * distance. init caches the damage, the squared activation range and a reusable target list.
 * process_skill fills that list from the radius query and calls activate_skill if a target is
 * close enough, then clears the list. activate_skill cycles through the collected targets,
 * spawning one RocketProjectile per pick until the target budget runs out, and records the aimed
 * positions as a replay event.
 */
using System.Collections.Generic;
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;

public class MissileSkill : SkillBase
{
    private float _sqr_activate_range;
    private float _damage;

    List<ObjectBase> target_in_range;

    System.Random rnd;

    public MissileSkill()
    {
    }

    public override void init()
    {
        base.init();
        // Damage is fixed at init: an effect value of 1.5 with caster damage 40 gives 60 per
        // rocket, so later changes to caster damage are not picked up.
        _damage = _effects[0].value * caster_object.attributes.damage.value;
        target_in_range = new List<ObjectBase>();
        // Squared so it compares directly with sqr_distance_to_target without a square root.
        _sqr_activate_range = Mathf.Pow(base_class.get_param<float>("_activate_range"), 2f);
        rnd = new System.Random();
    }

    protected override bool process_skill(object param)
    {
        bool activate = false;

        foreach (var obj in ObjectsInRadiusManager.objects_in_radius_target_mask(caster_object, range, _target))
        {
            if (_effects[0].is_valid_target(obj) && !obj.is_wall)
            {
                var dist = ObjectBase.sqr_distance_to_target(caster_object.object_transform.position, obj);

                // Every valid target within range is kept, not only those inside the activation
                // distance, so rockets may also go to farther targets.
                target_in_range.Add(obj);

                if (dist <= _sqr_activate_range) activate = true;
            }
        }

        if (activate) activate_skill();

        // Cleared after each call so the list never carries targets into the next trigger.
        target_in_range.Clear();
        return activate;
    }

	private void activate_skill()
	{
		int count = _targets_count;

		var fakeTargets = new List<Vector3>(target_in_range.Count);

        // Wraps around the target list: with 2 targets and a count of 5, rockets go to A, B, A, B,
        // A.
        while (count > 0)
		{
			for (int i = 0; i < target_in_range.Count; i++)
			{
                if (target_in_range[i] == null) continue;

				spawn_projectile(target_in_range[i]);

                fakeTargets.Add(target_in_range[i].object_transform.position);

				count--;
				if (count <= 0) break;
			}
		}

        caster_object.records_event(new ReplayEvent(ReplayEvent.ReplayEventType.USE_SKILL, new ReplayUseSkillEvent(base_class.class_id, fakeTargets)));
	}

    private void spawn_projectile(ObjectBase target)
    {
        var prefab = ResourcesManager.GetInstatinatedPrefab(_projectile_prefab_path);
        var projectile = prefab.AddComponent<RocketProjectile>();
        projectile.cachedTransform.position = caster_object.object_transform.position;
        // A random yaw spreads the rockets out before they steer toward their targets.
        projectile.cachedTransform.rotation = Quaternion.EulerAngles(0, Random.Range(0f, 360f), 0);
        projectile.speed = base_class.projectile_speed;
        projectile.damage = _damage;
        projectile.attacker = caster_object;
        projectile.target = target;
        projectile.hit_effect = _effect_prefab_path;
    }
}
