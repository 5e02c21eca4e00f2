using UnityEngine;

public class GrenadeProjectile : SkillProjectile  {

    private Vector3 plane_XZ;
    private Vector3 startPosition;
    private float _distance_to_target;
    private float inverse_speed;
    private float time_pass;

    private float height = 5f;

    public GrenadeProjectile() : base() { }

    public void Start()
    {
        my_transform = transform;
        plane_XZ = my_transform.position;
        startPosition = my_transform.position;
        inverse_speed = 1.0f / _speed;
        time_pass = 0;
    }

    protected override void FixedUpdate()
    {
        if (_target != null)
        {
            _last_target_position = _target.model_center;
        }

        plane_XZ.y = 2f;
        Vector3 velocity = _last_target_position - plane_XZ;

        this._distance_to_target = (_last_target_position - startPosition).magnitude;


        // The time, from 0.0 to 1.0, over which
        // we will go half-to-and-half-away from the object. We have to scale by the
        // speed though (with the inverseSpeed), because if the object is moving faster,
        // the time should be LESS.
        float fracDuration = this._distance_to_target * this.inverse_speed;

        // the amount of distance we should travel this frame.
        float frameDistance = _speed * Time.deltaTime;

        time_pass += Time.deltaTime;

        if (velocity.sqrMagnitude <= 5.0f)
        {
            on_goal();
            Destroy(gameObject);
            return;
        }

        // translate along that direction by the required amount.
        my_transform.Translate(velocity.normalized * frameDistance, Space.World);

        plane_XZ.x = my_transform.position.x;
        plane_XZ.z = my_transform.position.z;
        float off = Mathf.InverseLerp(0, fracDuration, time_pass);
        plane_XZ.y = 2 + height * Mathf.Sin(Mathf.Lerp(0, Mathf.PI, off));
        my_transform.position = plane_XZ;
    }

    void LateUpdate()
    {

    }
}
