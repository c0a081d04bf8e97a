using UnityEngine;

/// <summary>
/// Smoke puff that fades out while it shrinks or grows, and removes itself once transparent.
/// </summary>
public class Smoke : MonoBehaviour
{
	public enum Type {SHRINK, EXPAND};

	public Type type;

	public float spd = 0.025f;

	SpriteRenderer sr;

	void Start ()
	{
		sr = GetComponent<SpriteRenderer>();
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

		if (type == Type.SHRINK)
		{
			if (transform.localScale.x > 0)
				transform.localScale -= new Vector3(0.01f, 0.01f, 0);
		}
		else
		{
			transform.localScale += new Vector3(0.02f, 0.02f, 0);
		}
		sr.color -= new Color(0, 0, 0, spd);
		if (sr.color.a <= 0)
			Destroy(gameObject);
	}
}
