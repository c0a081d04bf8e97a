/*
 * A projectile that turns to face its velocity and drops a purple smoke puff at its tail on every
 * physics step. On a trigger hit, it sets the shared game-over or suicide flag depending on the
 * other object's name. It then plays burn and explosion sounds, bursts into purple fire with some
 * black smoke, and destroys itself.
 */
using UnityEngine;

public class DarkFireball : MonoBehaviour {

	public GameObject tail;

	// Use this for initialization
	void Start () {
		tail.GetComponent<TrailRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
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

		// Vector2.Angle gives the unsigned angle, from 0 to 180, between the velocity and its
		// horizontal part, and the sign of y picks the axis. For example, velocity (3,-3) gives
		// 45, applied about Vector3.back, which is a -45 degree tilt.
		float angle = Vector2.Angle(new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0), GetComponent<Rigidbody2D>().velocity);
		if (GetComponent<Rigidbody2D>().velocity.y < 0)
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
		else
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		GameObject s = Instantiate(Singleton<CannonHero>.Instance.smokeObj);

		s.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		// Blue varies from 0 to 0.3 around a fixed red of 0.2, which gives dark purple puffs.
		s.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0, 0.15f + Random.Range(-0.15f, 0.15f), 1);
		s.GetComponent<Smoke>().type = Smoke.Type.SHRINK;

		s.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50f, 50f), Random.Range(-50f, 50f)));

		s.transform.position = tail.transform.position;
	}

	void OnTriggerEnter2D(Collider2D coll) {

		// After game over, or when the other object's name contains Gem, Coin or ATK, the hit is
		// ignored and the projectile keeps flying.
		if (Singleton<CannonHero>.Instance.isGameOver || coll.gameObject.name.Contains("Gem") || coll.gameObject.name.Contains("Coin") || coll.gameObject.name.Contains("ATK"))
			return;

		// A boundary hit ends the game and removes the projectile without sound or burst.
		if (coll.gameObject.name.Contains("Boundary"))
		{
			Singleton<CannonHero>.Instance.isGameOver = true;
			Destroy(gameObject);
			return;
		}
		else if (coll.gameObject.name.Contains("Wall") || coll.gameObject.name.Contains("Tower") )
		{
			if (coll.gameObject.name.Contains("Tower"))
			{
				// The tower is shifted 0.05 to the right, then tweened back over 0.1 seconds.
				coll.transform.localPosition += new Vector3(0.05f, 0, 0);
				LeanTween.moveLocalX(coll.gameObject, coll.transform.localPosition.x - 0.05f, 0.1f);
			}
			Singleton<CannonHero>.Instance.isGameOver = true;
		}
		else if (coll.gameObject.name.Contains ("Hero"))
		{
			// A hero hit only sets isSuicide; game over is not set here.
			Singleton<CannonHero>.Instance.isSuicide = true;
		}

		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireBurnSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.8f);
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", Random.Range(0.5f, 0.8f), "volume", 0.6f);
		
		// Each of the 15 draws has a 6 in 100 chance (values 0, 17, 34, 51, 68 and 85) of spawning
		// black smoke. The other draws spawn a purple flame scattered within 0.2 of the hit point.
		for (int i = 0; i < 15; i++)
		{
			if (Random.Range(0, 100) % 17 == 0)
			{
				GameObject s = Instantiate(Singleton<CannonHero>.Instance.smokeObj);
				s.transform.position = transform.position;
				s.transform.localScale *= 2;
				s.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-20, 20), Random.Range(20, 80)));
				s.GetComponent<SpriteRenderer>().color = Color.black;
				s.GetComponent<Smoke>().type = Smoke.Type.SHRINK;
			}
			else 
			{
				GameObject f = Instantiate(Singleton<CannonHero>.Instance.fireObj);
				f.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0, Random.Range(0.5f, 1), 1);
				f.transform.position = transform.position + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
				GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-10, 10), Random.Range(40, 120)));
				f.transform.localScale *= 1.5f;
			}
		}
		
		Destroy(gameObject);
	}
}
