/*
 * Ash debris that starts with a random push, spin and squashed size, then shrinks and fades on
 * each physics step until it is destroyed. A new game removes it at once, and pause freezes it.
 */
using UnityEngine;

public class Ash : MonoBehaviour
{
	SpriteRenderer sr;

	// Use this for initialization
	void Start ()
	{
		sr = GetComponent<SpriteRenderer>();
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-150, 150), Random.Range(-50, 300)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-150, 150));
		transform.localScale = new Vector3(Random.Range(0.1f, 1.0f), Random.Range(0.1f, 1.0f), 1);
		transform.localScale *= Random.Range(1.25f, 1.5f);
	}
	
	void FixedUpdate ()
	{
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
				transform.localScale -= new Vector3(0.015f, 0.015f, 0.015f);
			// At 0.01 per step, a sprite that starts at alpha 1 is gone after 100 steps.
			sr.color -= new Color(0, 0, 0, 0.01f);
			if (sr.color.a <= 0)
				Destroy(gameObject);
		}
	}
}
