/*
 * Removes the bullet when a new game starts; when it touches an object whose name contains "Hero",
 * it kills the hero, plays the explosion sound and spawns explosions at its position.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    void Start () {
        
	}
	
	void FixedUpdate () {
        if (Singleton<CannonHero>.Instance.isNewGame) {
            Destroy(this.gameObject);
            return;
        }
        if (Singleton<CannonHero>.Instance.isPaused) return;
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name.Contains("Hero"))
        {
            Singleton<CannonHero>.Instance.hero.Dead();

            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.8f);
            // Spawns five explosion objects at the bullet's position before the bullet destroys
            // itself.
            for (int i = 0; i < 5; i++)
            {
                GameObject exp = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
                exp.transform.position = this.transform.position;
            }
            Destroy(this.gameObject);
        }
    }
}
