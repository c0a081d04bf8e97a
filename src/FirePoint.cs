/*
 * An emitter that spawns fire objects at its position on unpaused frames, following a 60-frame
 * counter. It can also release a single large burst.
 */
using UnityEngine;

public class FirePoint : MonoBehaviour {

	public enum FireType {NORMAL, STRONG};

	public FireType fireType;

	int frameNum;

	public void BravoFire ()
	{
		// Spawns 25 enlarged flames at once, regardless of the frame counter or pause.
		for (int i = 0; i < 25; i++)
		{
			GameObject f = Instantiate(Singleton<CannonHero>.Instance.fireObj);
			f.transform.position = transform.position + new Vector3(Random.Range(-0.2f, 0.2f), 0, 0);
			f.transform.localScale *= 1.5f;
		}
	}

	void Update ()
	{

		if (Singleton<CannonHero>.Instance.isPaused)
		{
			return ;
		}

		if (fireType == FireType.NORMAL)
		{
			// frameNum runs from 0 to 59, so multiples of 9 give 7 spawns per cycle; the multiples
			// of 3 in STRONG mode give 20.
			if (frameNum % 9 == 0)
			{
				GameObject f = Instantiate(Singleton<CannonHero>.Instance.fireObj);
				f.transform.position = transform.position + new Vector3(Random.Range(-0.2f, 0.2f), 0, 0);
			}
		}
		else if (fireType == FireType.STRONG)
		{
			if (frameNum % 3 == 0)
			{
				GameObject f = Instantiate(Singleton<CannonHero>.Instance.fireObj);
				f.transform.position = transform.position + new Vector3(Random.Range(-0.2f, 0.2f), 0, 0);
			}
		}

		frameNum = (frameNum + 1) % 60;

	}
}
