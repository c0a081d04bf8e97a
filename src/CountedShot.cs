using UnityEngine;

/// <summary>
/// One shot of a hero's volley. It flies and detonates as a fireball does, but a miss (Boundary, Wall
/// or Tower) reports its end through OnShotEnd instead of ending the game, and a hit reports
/// nothing, so the hero ends the game only once every shot of the volley has missed.
/// </summary>
public class CountedShot : MonoBehaviour {

	public System.Action OnShotEnd;

	protected virtual void FixedUpdate () {

		if (Singleton<CannonHero>.Instance.isNewGame)
		{
			Destroy(gameObject);
			return;
		}

		if (Singleton<CannonHero>.Instance.isPaused)
		{
			return ;
		}

		// Points along its path, as the fireball does.
		Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
		float angle = Vector2.Angle(new Vector2(velocity.x, 0), velocity);
		if (velocity.y < 0)
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
		else
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	void OnTriggerEnter2D(Collider2D coll) {

		// Gems, coins and the other shots of the volley, named ATK, pass through.
		if (Singleton<CannonHero>.Instance.isGameOver || coll.gameObject.name.Contains("Gem") || coll.gameObject.name.Contains("Coin") || coll.gameObject.name.Contains("ATK"))
			return;

		if (coll.gameObject.name.Contains("Boundary"))
		{
			OnShotEnd();
			Destroy(gameObject);
			return;
		}
		else if (coll.gameObject.name.Contains("Wall") || coll.gameObject.name.Contains("Tower"))
		{
			if (coll.gameObject.name.Contains("Tower"))
			{
				coll.transform.localPosition += new Vector3(0.05f, 0, 0);
				LeanTween.moveLocalX(coll.gameObject, coll.transform.localPosition.x - 0.05f, 0.1f);
			}
			OnShotEnd();
		}
		else if (coll.gameObject.name.Contains("Hero"))
		{
			Singleton<CannonHero>.Instance.isSuicide = true;
		}

		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.6f);

		for (int i = 0; i < 5; i++)
		{
			GameObject e = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
			e.transform.position = transform.position;
		}

		Destroy(gameObject);
	}
}
