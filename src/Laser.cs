/*
 * A laser beam that stretches along x by 0.35 every unpaused physics step until its trigger
 * touches something. The isHit flag splits its life into two phases and blocks repeat contacts. On
 * a hit it freezes, snaps back to its spawn position and widens to 10, then fades and thins each
 * step until destroyed. Boundaries and walls set the game-over flag on the CannonHero singleton;
 * other targets except towers, gems and coins get an explosion sound, 5 explosions and 20 black
 * shrinking smoke puffs.
 */
using UnityEngine;
using Rentelor;

public class Laser : MonoBehaviour {
    
    private SpriteRenderer sr;
    /// <summary>
    /// Spawn position and scale are recorded in Start; the position is restored on a hit and the
    /// scale sets the shrink rate.
    /// </summary>
    private Vector3 ori_pos;
    private Vector3 ori_scale;
    
    private bool isHit;

    void Start() {
        sr = GetComponent<SpriteRenderer>();
        ori_pos = transform.position;
        ori_scale = transform.localScale;
        isHit = false;
    }

    void FixedUpdate() {
        if (Singleton<CannonHero>.Instance.isNewGame) {
            Destroy(gameObject);
            return;
        }
        
        if (Singleton<CannonHero>.Instance.isPaused) {
            return;
        }
        
        // Starting from full alpha, alpha falls by 0.025 per step, so it takes about 41 steps.
        // It is destroyed once alpha reaches zero or below.
        if (isHit) {
            if (sr.color.a > 0) {
                if (transform.localScale.y > 0) {
                    // Height loses a fiftieth of its original each step, so by the time alpha
                    // reaches zero after about 40 steps roughly a fifth of the height remains.
                    transform.localScale -= new Vector3(0, ori_scale.y / 50, 0);
                }
                sr.color -= new Color(0, 0, 0, 0.025f);

                if (sr.color.a <= 0) {
                    Destroy(gameObject);
                }
            }
        }
        else {
            transform.localScale += new Vector3(0.35f, 0, 0);
        }
    }
    
    void OnTriggerEnter2D(Collider2D coll) {
        if (isHit || Singleton<CannonHero>.Instance.isGameOver || coll.gameObject.name.Contains("Tower") || coll.gameObject.name.Contains("Gem") || coll.gameObject.name.Contains("Coin")) {
            return;
        }
        
        // Disabling the collider and making the body kinematic stop further triggers and physics
        // movement once the beam has hit.
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Rigidbody2D>().isKinematic = true;
        transform.position = ori_pos;

        // Apply effect targeted to: Left Boundary, Right Boundary, and Wall(s).
        if (coll.gameObject.name.Contains("Boundary") || coll.gameObject.name.Contains("Wall")) {
            Singleton<CannonHero>.Instance.isGameOver = true;
            transform.localScale = new Vector3(10f, transform.localScale.y, transform.localScale.z);
            isHit = true;
        }
        else {
            Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", UnityEngine.Random.Range(0.8f, 1.2f), "volume", 0.8f);

            for (int i = 0; i < 5; i++) {
                GameObject explosion = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
                explosion.transform.position = coll.gameObject.transform.position;
            }

            for (int i = 0; i < 20; i++) {
                GameObject smoke = Instantiate(Singleton<CannonHero>.Instance.smokeObj);
                smoke.transform.position = coll.gameObject.transform.position;
                // The integer overload of Random.Range excludes its maximum, so the push is -10 to
                // 149 in x and -25 to 199 in y, mostly up and to the right.
                smoke.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-10, 150), UnityEngine.Random.Range(-25, 200)));
                smoke.GetComponent<SpriteRenderer>().color = Color.black;
                smoke.GetComponent<Smoke>().type = Smoke.Type.SHRINK;
            }

            // Same fixed width as the boundary case, so both hits show an equally wide beam before
            // it fades.
            transform.localScale = new Vector3(10f, transform.localScale.y, transform.localScale.z);
            isHit = true;
        }
    }
}
