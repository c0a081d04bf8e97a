/*
 * A flame that rises with a random upward push. On each physics step it narrows, shifts toward red
 * and loses 0.015 alpha, which takes about 67 steps from full, then it is destroyed.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
	SpriteRenderer sr;

	// Use this for initialization
	void Start()
	{
		sr = GetComponent<SpriteRenderer>();
		transform.localScale *= Random.Range(0.8f, 1.2f); 
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-10, 10), Random.Range(40, 120)));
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
			return;
		}	

		if (sr.color.a > 0)
		{
			if (transform.localScale.x > 0)
				transform.localScale -= new Vector3(0.004f, 0.002f, 0.002f);
			sr.color -= new Color(0.005f, 0.025f, 0.015f, 0.015f);
			if (sr.color.a <= 0)
				Destroy(gameObject);
		}
	}
}
