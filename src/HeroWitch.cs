/*
 * Casts an electric ball from the gun, plus ten pushed smoke puffs around the muzzle. Aim arms the
 * cast and resets the aiming speed; Fire runs only when armed and not yet fired, then marks the
 * shot fired. The ball itself gets no force here; only the puffs are pushed along the gun's
 * heading. Boosted casts set the ball to a fixed 3.5 scale and make the puffs bigger and push them
 * harder.
 */
using UnityEngine;

public class HeroWitch : Hero
{
	public override void Aim()
	{
        if (isFire) return;

        tr.time = 5f;
		// Every aim resets the inherited aiming speed to 1.75, whatever it was before.
		aimSpd = 1.75f;
		
		isAction = true;

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.weaponCockSFXAudio, "pitch", 1.5f, "volume", 0.6f);

    }
	
	public override void Fire()
	{
        if (!isAction || isFire) return;

        animator.SetBool("isAim", false);

        tr.time = 0f;
		
        if (IsOnBravoFire())
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.thunderSFXAudio, "pitch", Random.Range(0.7f, 0.8f), "volume", 1f);
        else
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.thunderSFXAudio, "pitch", Random.Range(0.8f, 1f), "volume", 0.5f);

        
		GameObject _electricBall = Instantiate(Singleton<CannonHero>.Instance.electricBallObj);
		_electricBall.transform.position = firePoint.transform.position;
		_electricBall.transform.rotation = gun.transform.rotation;
        // Sets an absolute scale rather than multiplying, so the prefab's scale is replaced.
        if (IsOnBravoFire())
            _electricBall.transform.localScale = new Vector3(3.5f, 3.5f, 1f);

        isFire = true;
		isAction = false;
		
		// A 50 push along x turned by the gun's z angle, shared by all puffs.
		Vector3 gunForce = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(50f, 0f, 0f);

		for (int i = 0; i < 10; i++)
		{
			_electricBall = Instantiate(Singleton<CannonHero>.Instance.lightningSmokeObj);
			// Puffs start at 0.3 to 0.5 of the prefab scale, or 0.45 to 0.75 when boosted.
			_electricBall.transform.localScale *= Random.Range(0.3f, 0.5f);
            if (IsOnBravoFire())
            {
                _electricBall.transform.localScale *= 1.5f;
                // Pushed once more, so each puff gets twice the base force, 100.
                _electricBall.GetComponent<Rigidbody2D>().AddForce(gunForce);
            }
            _electricBall.GetComponent<Rigidbody2D>().AddForce(gunForce);
			// Offsets are skewed forward: x from -0.25 to 0.5, y within 0.2 either way.
			_electricBall.transform.position = firePoint.transform.position + new Vector3(Random.Range(-0.25f, 0.5f), Random.Range(-0.2f, 0.2f), 0f);
		}

		// Recoil of 0.1, tweened back to the starting x over 0.2 s.
		gun.transform.localPosition -= new Vector3(0.1f, 0f, 0f);
        LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.1f, 0.2f);
    }
	
	public override void Dead()
	{
		isDead = true;
		animator.SetBool("isDead", true);

		Stay();

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 1.25f, "volume", 0.5f);

		gun.GetComponent<CompPart>().Explode(false, false, 1f);
        gun.GetComponent<Collider2D>().enabled = true;
		gun.transform.parent = null;

		for (int i = 0; i < 10; i++)
		{
			GameObject _explode = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
			_explode.transform.position = transform.position;
		}

		for (int i = 0; i < 10; i++)
		{
			GameObject _ash = Instantiate(Singleton<CannonHero>.Instance.ashObj);
			_ash.transform.position = transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.2f, 0.2f), 0f);
		}

		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-300, 150), Random.Range(300, 500)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-40, 40));
	}
}
