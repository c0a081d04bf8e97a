/*
 * A rocket that steers its sprite along its flight path, trails smoke, and bursts into fireworks
 * when its trigger touches something. Each physics step it first checks the flags on the shared
 * CannonHero singleton: a new game destroys it and a pause freezes it. On contact it may set the
 * game-over or suicide flag, then plays a randomly pitched explosion and spawns 5 fireworks, or 10
 * as powered-up ones while the hero is on bravo fire.
 */
using UnityEngine;
using System;
using Rentelor;

public class FireworkRocket : MonoBehaviour {
    
    public GameObject tail;

    void Start() {
        // The trail takes the sprite's sorting order so both draw on the same layer.
        tail.GetComponent<TrailRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
    }
    
    void FixedUpdate() {
        if (Singleton<CannonHero>.Instance.isNewGame) {
            Destroy(gameObject);
            return;
        }

        if (Singleton<CannonHero>.Instance.isPaused) {
            return;
        }

        // Vector2.Angle is unsigned (0 to 180), so the sign of the vertical velocity picks the
        // axis; velocity (3, -3) gives 45, turned about back to tilt downward.
        float angle = Vector2.Angle(new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0), GetComponent<Rigidbody2D>().velocity);
        if (GetComponent<Rigidbody2D>().velocity.y < 0) {
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
        }
        else {
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        GameObject smoke = Instantiate(Singleton<CannonHero>.Instance.fireSmokeObj);
        smoke.transform.position = tail.transform.position;

        if (Singleton<CannonHero>.Instance.hero.IsOnBravoFire()) {
            smoke.transform.localScale *= 1.5f;
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        // Gems and coins are ignored without destroying the rocket, so it flies through them.
        if (Singleton<CannonHero>.Instance.isGameOver || coll.gameObject.name.Contains("Gem") || coll.gameObject.name.Contains("Coin")) {
            return;
        }

        // Apply effect targeted to: Left Boundary, Right Boundary, Wall(s), and Tower(s).
        if (coll.gameObject.name.Contains("Boundary")) {
            Singleton<CannonHero>.Instance.isGameOver = true;
            Destroy(gameObject);
            return;
        }
        else if (coll.gameObject.name.Contains("Wall") || coll.gameObject.name.Contains("Tower")) {
            if (coll.gameObject.name.Contains("Tower")) {
                // Nudges the tower 0.05 right, then tweens it back over 0.1 s; the target is read
                // after the nudge, so it lands on the original x.
                coll.transform.localPosition += new Vector3(0.05f, 0f, 0f);
                LeanTween.moveLocalX(coll.gameObject, coll.transform.localPosition.x - 0.05f, 0.1f);
            }
            Singleton<CannonHero>.Instance.isGameOver = true;
        }
        else if (coll.gameObject.name.Contains("Hero")) {
            // No return here, so hitting the hero still explodes and spawns fireworks.
            Singleton<CannonHero>.Instance.isSuicide = true;
        }

        Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", UnityEngine.Random.Range(0.8f, 1.2f), "volume", 0.8f);

        int length = Singleton<CannonHero>.Instance.hero.IsOnBravoFire() ? 10 : 5;
        for (int i = 0; i < length; i++) {
            Firework firework = Instantiate(Singleton<CannonHero>.Instance.fireworkObj).GetComponent<Firework>();
            firework.transform.position = transform.position;
            if (Singleton<CannonHero>.Instance.hero.IsOnBravoFire()) {
                firework.isPowerUp = true;
            }
        }

        Destroy(gameObject);
    }
}
