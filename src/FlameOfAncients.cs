/*
 * Drops a ring of missiles each time the object is enabled. As each missile reaches the ground,
 * the matching explosion turns on, with a camera shake and a sound. explosions must have at least
 * as many entries as missile_transforms.
 */
using UnityEngine;

public class FlameOfAncients : MonoBehaviour {

    public Transform[] missile_transforms;
    public GameObject[] explosions;

    private void OnEnable() {

        foreach (GameObject obj in explosions) {
            obj.SetActive(false);
        }

        float y = 200;

        // Missiles sit evenly on a circle of radius 5 from a random start angle, each 50 units
        // higher than the last; four missiles sit 90 degrees apart at heights 200, 250, 300 and
        // 350.
        float angle = Random.Range(0, Mathf.PI * 2);

        float radius = 5;

        for (int i = 0; i < missile_transforms.Length; i++) {
            Vector3 position = new Vector3(radius * Mathf.Cos(angle), y, radius * Mathf.Sin(angle));

            missile_transforms[i].localPosition = position;

            position.y = 0;
            explosions[i].transform.localPosition = position;

            angle += Mathf.PI* 2 / missile_transforms.Length;
            y += 50;
        }
    }

    private void Update() {
        for (int i = 0; i < missile_transforms.Length; i++) {
            missile_transforms[i].Translate(Vector3.down * Time.deltaTime * 400);
            // The activeSelf check fires each explosion only once per enable, even though the
            // missile keeps moving down.
            if (missile_transforms[i].localPosition.y <= 0 && !explosions[i].activeSelf) {
                Config.field_camera.shake(1.0f, 0.01f, 5f);
                explosions[i].SetActive(true);
                MonoSingleton<SoundManager>.Instance.play("small_explosion", explosions[i].transform.position);
            }
        }
    }
}
