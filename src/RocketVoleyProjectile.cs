/*
 * Volley rocket that steers step by step toward the live target's model centre. It hits within its
 * reach plus four units, and destroys itself on a hit or as soon as the target is lost.
 */
using UnityEngine;

public class RocketVoleyProjectile : SkillProjectile
{
    public override void Start()
    {
        my_transform = transform;
    }

    protected override void FixedUpdate()
    {
        if(_target != null )
        {
            Vector3 tpos2target = _target.model_center - my_transform.position;       
            float distance = _speed * Time.deltaTime;
            // The added 16 widens the squared threshold, so even with zero length and a tiny step
            // it still hits at about 4 units.
            float len_and_dist_sqrt = (_length + distance)*(_length + distance) + 16;
            if(tpos2target.sqrMagnitude <= len_and_dist_sqrt)
            {
                on_goal();
                Destroy(this.gameObject);
                return;
            }
            base.transform.rotation = Quaternion.Slerp (my_transform.rotation, Quaternion.LookRotation(tpos2target), Time.fixedDeltaTime * 5);
            my_transform.Translate(Vector3.forward * distance, Space.Self);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
