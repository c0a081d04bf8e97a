/*
 * Throws one fireball along the gun's heading, with a cloud of five smoke puffs. Aim arms the
 * throw. Fire acts only when armed and not yet fired; it pushes the fireball with fireForce, then
 * flags the shot fired so further calls return early. Each puff picks one of two looks at random:
 * black and growing, or orange and shrinking. Boosted throws are louder and scale the fireball by
 * 2.5 and each puff by 1.5.
 */
using UnityEngine;

public class HeroWizard : Hero
{
	/// <summary>
	/// Push given to the fireball, turned to the gun's heading.
	/// </summary>
	private float fireForce = 250f;
	
	public override void Aim()
	{
        if (isFire) return;

        tr.time = 5f;

		isAction = true;

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.weaponCockSFXAudio, "pitch", 1.5f, "volume", 0.6f);
    }
	
	public override void Fire()
	{
        if (!isAction || isFire) return;

        animator.SetBool("isAim", false);

        tr.time = 0f;

        if (IsOnBravoFire())
        {
            // Only the volume differs when boosted, 1 against 0.5; the pitch range is the same.
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireballSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 1f);
        }
        else
        {
            Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.fireballSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.5f);
        }
		
		GameObject _fireball = Instantiate(Singleton<CannonHero>.Instance.fireballObj);
		_fireball.transform.position = firePoint.transform.position;
		_fireball.transform.rotation = gun.transform.rotation;
        if (IsOnBravoFire())
            _fireball.transform.localScale *= 2.5f;

		Vector3 gunForce = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0f, 0f);
		_fireball.GetComponent<Rigidbody2D>().AddForce(gunForce);

		isFire = true;
		isAction = false;

		for (int i = 0; i < 5; i++) 
		{
			GameObject _smoke = Instantiate(Singleton<CannonHero>.Instance.smokeObj);
			_smoke.transform.position = firePoint.transform.position;
			// Integer ranges exclude the maximum, so each axis gets -50 to 99 and puffs drift
			// mostly toward positive x and y.
			_smoke.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-50, 100), Random.Range(-50, 100)));

			// Of the 100 possible values, 50 are even, so each look has an equal chance.
			if (Random.Range(0, 100) % 2 == 0)
			{
				_smoke.GetComponent<SpriteRenderer>().color = Color.black;
                _smoke.GetComponent<Smoke>().type = Smoke.Type.EXPAND;
            }
			else
			{
				// Red is full and green runs from 0.1 to 0.9, giving shades from red through
				// orange to yellow.
				_smoke.GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f + Random.Range(-0.4f, 0.4f), 0f, 1f);
                _smoke.GetComponent<Smoke>().type = Smoke.Type.SHRINK;
            }

            if (IsOnBravoFire())
                _smoke.transform.localScale *= 1.5f;
        }

        // Recoil of 0.1, returned to the starting x over 0.2 s.
        gun.transform.localPosition -= new Vector3(0.1f, 0f, 0f);
        LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.1f, 0.2f);
    }
	
	public override void Dead()
	{
		isDead = true;
		animator.SetBool("isDead", true);

		Stay();
		
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 0.4f, "volume", 0.5f);
        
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
