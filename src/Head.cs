/*
 * Marks a headshot on the shared CannonHero singleton when a trigger collider whose name contains
 * "ATK" enters. It then sprays 20 black, shrinking smoke particles upward and destroys its own
 * object.
 */
using UnityEngine;

public class Head : MonoBehaviour {
    public int id;

    void OnTriggerEnter2D(Collider2D coll) {
        // Hits are ignored unless id equals curEnemyID, so only the current target's head reacts.
        if (Singleton<CannonHero>.Instance.curEnemyID != id)
            return;

        if (coll.gameObject.name.Contains ("ATK")) {
            Singleton<CannonHero>.Instance.isHeadshot = true;

            for (int i = 0; i < 20; i++) {
                GameObject smoke = Instantiate (Singleton<CannonHero>.Instance.smokeObj);
                smoke.transform.position = transform.position;

                smoke.GetComponent<SpriteRenderer> ().color = Color.black;
                smoke.GetComponent<Smoke> ().type = Smoke.Type.SHRINK;
                smoke.GetComponent<Rigidbody2D> ().gravityScale = 1.25f;
                smoke.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-25, 25), Random.Range (250, 400)));
            }

            Destroy (this.gameObject);
        }
    }
}
