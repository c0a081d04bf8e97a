/*
 * Smoke that drifts and spins from a random start, then shrinks, loses blue quickly and fades by
 * spd on each physics step until it is destroyed. A new game removes it, and pause freezes it.
 */
using UnityEngine;

public class FireSmoke : MonoBehaviour
{
	SpriteRenderer sr;

	public float spd = 0.025f;

	// Use this for initialization
	void Start()
	{
		sr = GetComponent<SpriteRenderer>();
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-25, 25), Random.Range(-25, 25)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-300, 300));
		transform.localScale *= Random.Range(0.5f, 0.6f);
	}

	void FixedUpdate()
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
				transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
			// With the default spd of 0.025, full alpha is gone after 40 steps.
			sr.color -= new Color(0.01f, 0.01f, 0.15f, spd);
			if (sr.color.a <= 0)
				Destroy(gameObject);
		}
	}
}
