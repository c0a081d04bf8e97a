/*
 * A piece that stays kinematic until FadeOutOnly or Explode hands it to physics. Explode also
 * detaches it and throws it with a force scaled by strength. Only burned pieces fade. Only pieces
 * marked for destruction remove themselves, either after fading or when a new game starts.
 */
using UnityEngine;

public class CompPart : MonoBehaviour
{
	bool isExploded;

	bool isDestroy;

	SpriteRenderer sr;

	bool isBurn;

	// Use this for initialization
	void Start ()
	{
		sr = GetComponent<SpriteRenderer>();
		GetComponent<Rigidbody2D>().isKinematic = true;
		isExploded = false;
		isDestroy = false;
	}

	void FixedUpdate()
	{
		if (isDestroy && Singleton<CannonHero>.Instance.isNewGame)
		{
			Destroy(gameObject);
			return;
		}
		
		if (Singleton<CannonHero>.Instance.isPaused)
		{
			return ;
		}

		if (!isExploded)
			return;

		// An exploded piece that was not burned never fades, and so is never destroyed here.
		if (isBurn)
		{
			if (sr.color.a > 0)
			{
				sr.color -= new Color(0, 0, 0, 0.01f);
				if (sr.color.a <= 0 && isDestroy)
					Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Burn blackens the piece and starts the fade, but it leaves the body kinematic and does not
	/// change isDestroy, so the piece fades where it is.
	/// </summary>
	public void Burn ()
	{
		sr.color = Color.black;
		isBurn = true;
		isExploded = true;
	}

	public void FadeOutOnly (bool destroy = true, bool burn = false)
	{
		isExploded = true;
		isDestroy = destroy;

		isBurn = burn;
		if (isBurn)
			sr.color = Color.black;

		GetComponent<Rigidbody2D>().isKinematic = false;
	}

	public void Explode(bool destroy = true, bool burn = false, float strength = 1)
	{
		FadeOutOnly(destroy, burn);
		transform.parent = null;
		// With strength 2, the sideways force spans -400 to 400 and the upward force spans 500 to
		// 600.
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-200 * strength, 200 * strength), Random.Range(250 * strength, 300 * strength)));
		GetComponent<Rigidbody2D>().AddTorque(100 * strength);
	}
}
