/*
 * A particle that shrinks and fades its sprite by spd on each physics step. Once the sprite is
 * invisible, it shortens its trail by 0.005 per step and is destroyed when the trail time reaches
 * zero.
 */
using UnityEngine;

public class ColorParticle : MonoBehaviour {

	SpriteRenderer sr;

	TrailRenderer tr;

	public float spd = 0.025f;

	// Use this for initialization
	void Start () {
		tr = GetComponent<TrailRenderer>();
		sr = GetComponent<SpriteRenderer>();
		transform.localScale *= Random.Range(0.4f, 0.5f);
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
				transform.localScale -= new Vector3(0.0005f, 0.0005f, 0);
			sr.color -= new Color(0, 0, 0, spd);
		}
		else 
		{
			// A trail time of 0.5 takes 100 steps to run out.
			tr.time -= 0.005f;
			if (tr.time <= 0)
				Destroy(gameObject);
		}
	}
}
