/*
 * Launches one rocket along the gun direction with a physics push and a burst of explosion effects
 * at the muzzle. Aim arms the shot; Fire needs it armed and not already fired, then marks it fired
 * so later calls return at once. The boosted shot makes the rocket 2.5 times bigger and adds five
 * more muzzle explosions at 1.5 times size. Dead blows off the gun and throws the body with random
 * force and spin.
 */
using UnityEngine;

public class HeroRocketBoy : Hero
{
	private float fireForce = 400f;
	
	public override void Aim()
	{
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
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(0.8f, 1f), "volume", 1f);
        }
        else
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.5f);
        }
        
		GameObject _rocket = Instantiate(Singleton<CannonHero>.Instance.rocketObj);
		_rocket.transform.position = firePoint.transform.position;
		_rocket.transform.rotation = gun.transform.rotation;
        if (IsOnBravoFire())
            _rocket.transform.localScale *= 2.5f;
		
		// Rotating a 400 push along x by the gun's z angle aims it where the gun points; e.g. at
		// 90 degrees the push is straight up.
		Vector3 gunForce = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0f, 0f);
		_rocket.GetComponent<Rigidbody2D>().AddForce(gunForce);

		isFire = true;
		isAction = false;

        if (IsOnBravoFire())
        {
            for (int j = 0; j < 5; j++)
            {
                // The variable is reused for the extra explosions only after the rocket has
                // received its force, so the rocket is not affected.
                _rocket = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
                _rocket.transform.position = firePoint.transform.position;
                _rocket.transform.localScale *= 1.5f;
            }
        }

        // These five explosions always spawn, making ten in all when boosted.
        for (int i = 0; i < 5; i++) 
		{
            GameObject _explode = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
			_explode.transform.position = firePoint.transform.position;
		}

		// Recoil of 0.25, tweened back to the starting x over 0.2 s.
		gun.transform.localPosition -= new Vector3(0.25f, 0f, 0f);
        LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.25f, 0.2f);
    }

    public override void Dead()
	{
		isDead = true;
		animator.SetBool("isDead", true);

		Stay();
		
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 0.7f, "volume", 0.3f);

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
