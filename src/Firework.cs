/*
 * A firework shell that is pushed and spun in a random direction. After a short random delay it
 * bursts: it plays a sound whose pitch depends on isPowerUp, spawns three explode objects, and
 * scatters particles from one randomly chosen prefab, thrown harder for power-ups. Meanwhile its
 * sprite fades on each physics step, and after the burst its trail shortens until the shell is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class Firework : MonoBehaviour {
	
	public GameObject[] particles;

	public bool isPowerUp;
	
	SpriteRenderer sr;
	
	TrailRenderer tr;
	
	bool isExploded;

	public float spd = 0.025f;

	// Use this for initialization
	void Start () {
		isExploded = false;
		tr = GetComponent<TrailRenderer>();
		sr = GetComponent<SpriteRenderer>();
		// The explosion delay is random between 0 and 0.5 seconds; the push and spin happen
		// immediately.
		StartCoroutine(ShootAndExplode(Random.Range(0.0f, 0.5f)));
	}
	
	IEnumerator ShootAndExplode(float time)
	{
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-100, 100), Random.Range(-100, 100)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-300, 300));
		
		yield return new WaitForSeconds(time);
		
		Explode();
		
		yield return null;
	}
	
	void Explode ()
	{
		if (isPowerUp)
		{
			Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireworkSFXAudio, "pitch", Random.Range(0.6f, 0.8f), "volume", Random.Range(1f, 1.2f));
		}
		else
		{
			Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireworkSFXAudio, "pitch", Random.Range(1.5f, 2.0f), "volume", Random.Range(0.6f, 0.8f));
		}
		
		for(int i = 0; i < 3; i++)
		{
			GameObject e = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
			e.transform.position = transform.position;
			e.transform.localScale *= 0.8f;
		}
		
		// particles must not be empty, because a zero length makes the modulus throw. One prefab
		// is picked per burst, so all its particles match.
		int randParticle = Random.Range(0, 100) % particles.Length;
		
		for(int i = 0; i < Random.Range(8, 10); i++)
		{
			
			GameObject particle = Instantiate(particles[randParticle]);
			particle.transform.position = transform.position;
			if (isPowerUp) {
				particle.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-200, 200), Random.Range(-200, 200)));
			}
			else {
				particle.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)));
			}
		}
		
		isExploded = true;
		GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	void FixedUpdate () {

		if (Singleton<CannonHero>.Instance.isNewGame)
		{
			Destroy(gameObject);
			return;
		}
		
		if (Singleton<CannonHero>.Instance.isPaused)
		{
			return ;
		}

		if (sr.color.a > 0)
		{
			if (transform.localScale.x > 0)
				transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
			sr.color -= new Color(0.01f, 0.01f, 0.15f, spd);
		}
		else if (isExploded)
		{
			tr.time -= 0.005f;
			if (tr.time <= 0)
				Destroy(gameObject);
		}
	}
}
