/*
 * A burst fragment that gets a random tint, push, spin and size, then shrinks, darkens and fades
 * on each physics step until it is destroyed. A new game removes it, and pause freezes it.
 */
using UnityEngine;

public class Explode : MonoBehaviour {

	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();

		// Of the values 0 to 99, the 34 divisible by 3 give grey, so about a third of fragments
		// are grey.
		if (Random.Range(0, 100) % 3 == 0)
			sr.color = new Color(0.25f, 0.25f, 0.25f, 1);
		else
			sr.color = new Color(sr.color.r + Random.Range(-0.2f, 0.2f), sr.color.g + Random.Range(-0.2f, 0.2f), sr.color.b + Random.Range(-0.2f, 0.2f), 1);

		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-80, 80), Random.Range(-80, 80)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-300, 300));
		transform.localScale *= Random.Range(0.8f, 1.0f);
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
				transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
			// Alpha falls 0.025 per step, so the fragment is gone in 40 steps.
			sr.color -= new Color(0.03f, 0.03f, 0.03f, 0.025f);
			if (sr.color.a <= 0)
				Destroy(gameObject);
		}
	}
}
