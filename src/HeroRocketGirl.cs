/*
 * Launches one firework rocket with a cannon sound and a whistle. Aim arms the shot. If the shot
 * is armed and not yet fired, Fire spawns the rocket at the muzzle, pushes it along the gun's
 * heading, and flags the shot as fired so neither method acts again until that flag is cleared
 * elsewhere. Boosted shots are louder, whistle lower, scale the rocket by 2.5 and add five large
 * muzzle explosions. Dead breaks off the gun and flings the body.
 */
using UnityEngine;

public class HeroRocketGirl : Hero
{
	private float fireForce = 400f;
	
	public override void Aim()
	{
		// No re-aiming while a rocket is out.
		if (isFire) return;

		tr.time = 5f;

		isAction = true;

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.weaponCockSFXAudio, "pitch", 1f, "volume", 0.6f);
    }
	
	public override void Fire()
	{
        if (!isAction || isFire) return;

        animator.SetBool("isAim", false);

        tr.time = 0f;

        if (IsOnBravoFire())
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(1.2f, 1.5f), "volume", 1f);
            // The boosted whistle pitch range, 0.8 to 1, sits below the normal 1 to 1.2.
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.rocketWhistleSFXAudio, "pitch", Random.Range(0.8f, 1f), "volume", 1f);
        }
        else
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(1.2f, 1.5f), "volume", 0.5f);
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.rocketWhistleSFXAudio, "pitch", Random.Range(1f, 1.2f), "volume", 0.5f);
        }
		

        GameObject _rocket = Instantiate(Singleton<CannonHero>.Instance.fireworkRocketObj);
		_rocket.transform.position = firePoint.transform.position;
		_rocket.transform.rotation = gun.transform.rotation;
        if (IsOnBravoFire())
            _rocket.transform.localScale *= 2.5f;

        // The force is turned by the gun's z angle, so 400 at 45 degrees gives about 283 on each
        // axis.
        Vector3 gunForce = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0f, 0f);
		_rocket.GetComponent<Rigidbody2D>().AddForce(gunForce);

		isFire = true;
		isAction = false;

        if (IsOnBravoFire())
        {
            for (int j = 0; j < 5; j++)
            {
                // _rocket is reused for the effects only after the rocket has been given its
                // force.
                _rocket = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
                _rocket.transform.position = firePoint.transform.position;
                _rocket.transform.localScale *= 1.5f;
            }
        }

        for (int i = 0; i < 5; i++) 
		{
			GameObject _explode = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
			_explode.transform.position = firePoint.transform.position;
		}

		// Recoil of 0.25; the tween target is read after the subtraction, so the gun returns to
		// where it started.
		gun.transform.localPosition -= new Vector3(0.25f, 0f, 0f);
        LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.25f, 0.2f);
    }
	
	public override void Dead()
	{
		isDead = true;
		animator.SetBool("isDead", true);

		Stay();
		
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 1.5f, "volume", 0.3f);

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

		// Making the body dynamic before adding force and torque lets it tumble, with x force from
		// -300 to 149 and y from 300 to 499.
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-300, 150), Random.Range(300, 500)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-40, 40));
	}
}
