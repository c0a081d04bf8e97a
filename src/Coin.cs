/*
 * A coin that leaps out with a random push. When it touches a wall, boundary or hero, it plays a
 * sound, stops colliding, floats upward while fading, and passes its price to the shared pick-up
 * event. A tower hit only knocks it back to the left.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	bool isPicked;

	SpriteRenderer sr;

	/// <summary>
	/// Value passed to OnCoinPicked; it stays 1 unless SetPrice changes it before pick-up.
	/// </summary>
	int price = 1;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(80, 100), Random.Range(80, 250)));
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

		// An unpicked coin never fades. A picked coin loses 0.025 alpha per step, so it vanishes
		// in 40 steps from full alpha.
		if (!isPicked)
			return;
		if (sr.color.a > 0)
		{
			sr.color -= new Color(0, 0, 0, 0.025f);
			if (sr.color.a <= 0)
			{
				Destroy(gameObject);
			}
		}
	}

	public void SetPrice (int val)
	{
		price = val;
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		// A picked coin's collider is already off, so this guard only stops a second pick-up
		// within the same contact.
		if (isPicked)
		{
			return;
		}
		
		if (coll.gameObject.name.Contains("Tower"))
		{
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-Random.Range(25, 50), 50));
		}
		else if (coll.gameObject.name.Contains("Wall") || coll.gameObject.name.Contains("Boundary") || coll.gameObject.name.Contains("Hero"))
		{
			Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.coinSFXAudio, "pitch", 1.0f, "volume", 0.25f);

			GetComponent<Collider2D>().enabled = false;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<Rigidbody2D>().gravityScale = 0f;
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 200));
			isPicked = true;
			Singleton<CannonHero>.Instance.OnCoinPicked.Invoke(price);
		}
	}

}
