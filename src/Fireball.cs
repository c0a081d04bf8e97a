/*
 * A projectile that turns to face its velocity and leaves a mix of orange and black smoke at its
 * tail on every physics step. On a trigger hit, it sets the shared game-over or suicide flag
 * depending on the other object's name. It then plays burn and explosion sounds, bursts into fire
 * with a little black smoke, and destroys itself.
 */
using UnityEngine;

public class Fireball : MonoBehaviour {
	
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
		// horizontal part, and the sign of y picks the rotation axis. For example, velocity (-2,2)
		// gives 45 about Vector3.forward.
		float angle = Vector2.Angle(new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0), GetComponent<Rigidbody2D>().velocity);
		if (GetComponent<Rigidbody2D>().velocity.y < 0)
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
		else
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		GameObject s = Instantiate(Singleton<CannonHero>.Instance.smokeObj);
		
		// 34 of every 100 draws make a black expanding puff with a gentle push; the rest make
		// orange-to-yellow shrinking puffs with a wider push.
		if (Random.Range(0, 100) % 3 == 0)
		{
			s.GetComponent<SpriteRenderer>().color = Color.black;
			s.GetComponent<Smoke>().type = Smoke.Type.EXPAND;
			s.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-25f, 25f), Random.Range(-25f, 25f)));
		}
		else
		{
			s.GetComponent<SpriteRenderer>().color = new Color(1, 0.5f + Random.Range(-0.4f, 0.4f), 0);
			s.GetComponent<Smoke>().type = Smoke.Type.SHRINK;
			s.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50f, 50f), Random.Range(-50f, 50f)));
		}
		
		
		s.transform.position = tail.transform.position;
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		
		// After game over, or for objects whose names contain Gem or Coin, the hit is ignored and
		// the fireball keeps flying.
		if (Singleton<CannonHero>.Instance.isGameOver || coll.gameObject.name.Contains("Gem") || coll.gameObject.name.Contains("Coin"))
			return;
		
		// A boundary hit ends the game and removes the fireball without sound or burst.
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
				// The tower shifts 0.05 to the right and is tweened back over 0.1 seconds.
				coll.transform.localPosition += new Vector3(0.05f, 0, 0);
				LeanTween.moveLocalX(coll.gameObject, coll.transform.localPosition.x - 0.05f, 0.1f);
			}
			Singleton<CannonHero>.Instance.isGameOver = true;
		}
		else if (coll.gameObject.name.Contains ("Hero"))
		{
			// A hero hit only sets isSuicide and does not set game over.
			Singleton<CannonHero>.Instance.isSuicide = true;
		}

		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireBurnSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.8f);
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", Random.Range(0.5f, 0.8f), "volume", 0.6f);
		
		for (int i = 0; i < 15; i++)
		{
			// 6 of every 100 draws give black smoke, so most of the 15 spawns are flames.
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
				// Each flame keeps its prefab color, with green shifted by -0.2 to 0.4.
				f.GetComponent<SpriteRenderer>().color += new Color(0, Random.Range(-0.2f, 0.4f), 0);
				f.transform.position = transform.position + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
				GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-10, 10), Random.Range(40, 120)));
				f.transform.localScale *= 1.5f;
			}
		}
		
		Destroy(gameObject);
	}
}
