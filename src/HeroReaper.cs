/*
 * Fires a fanned burst of bullets and turns two gear parts while aiming. Aim starts the GearRotate
 * coroutine; Fire stops it and starts FireMany, which spawns shotNum bullets one per interval and
 * turns the gun 1 degree clockwise before each. Every bullet calls ShotEnd when it finishes,
 * counting shotNum down, and the last one sets the game-over flag. Dead knocks the gun and both
 * gears loose, and Reset puts the gears back at the local positions cached in OnEnable.
 */
using UnityEngine;
using System.Collections;

public class HeroReaper : Hero
{
	public GameObject gear1;
	public GameObject gear2;

	/// <summary>
	/// Local gear positions captured on enable; Reset puts detached gears back here.
	/// </summary>
	private Vector3 ori_gear1_pos;
	private Vector3 ori_gear2_pos;

	private float fireForce = 1100f;

	/// <summary>
	/// Handle of the running GearRotate loop, kept so it can be stopped before a restart or on
	/// firing; null when none runs.
	/// </summary>
	private Coroutine gearRotate;
	
	void OnEnable() {
		ori_gear1_pos = gear1.transform.localPosition;
		ori_gear2_pos = gear2.transform.localPosition;
	}

    // Use this for initialization
    void Start() {
        // Aiming turns at 65% of the inherited speed, e.g. 2 becomes 1.3.
        aimSpd *= 0.65f;
    }

    public override void Aim()
	{
		if (isFire) return;

		tr.time = 5f;

		isAction = true;

        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.weaponCockSFXAudio, "pitch", 0.8f, "volume", 0.8f);

        // Stopping the old loop first keeps a single gear coroutine running if Aim is called
        // again.
        if (gearRotate != null) StopCoroutine(gearRotate);
        gearRotate = StartCoroutine( GearRotate() );

	}
	
	public override void Fire()
	{
        if (!isAction || isFire) return;

         animator.SetBool("isAim", false);

        tr.time = 0f;
		
		// Five bullets per burst, fifteen when boosted; ShotEnd counts this same field down.
		shotNum = 5;

        if (IsOnBravoFire())
        {
            shotNum += 10;
        }

        isFire = true;
		isAction = false;

        if (gearRotate != null) StopCoroutine(gearRotate);
        gearRotate = null;
        StartCoroutine( FireMany() );
    }
	
	IEnumerator FireMany()
	{
		// A local copy paces the spawning because ShotEnd decrements shotNum while the burst is
		// still being fired.
		int fireNum = shotNum;

		float deg = 1f;

		float time = 0.1f;

        // Boosted bursts fire twice as fast: 15 shots 0.05 s apart take about 0.75 s, against 5
        // shots 0.1 s apart taking 0.5 s.
        if (IsOnBravoFire()) time /= 2f;

        while (fireNum > 0)
		{
			--fireNum;


            if (IsOnBravoFire())
                Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(2f, 2.25f), "volume", 1f);
            else
                Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.cannonSFXAudio, "pitch", Random.Range(1.5f, 2f), "volume", 0.6f);


            ReaperBullet bullet = Instantiate(Singleton<CannonHero>.Instance.reaperBulletObj).GetComponent<ReaperBullet>();
			
		    // Each shot turns the gun a further degree clockwise before the bullet copies its
		    // rotation, so a 5-shot burst fans over 5 degrees.
		    gun.transform.Rotate(Vector3.back, deg);

			bullet.transform.position = firePoint.transform.position;
			bullet.transform.rotation = gun.transform.rotation;
			bullet.OnShotEnd = this.ShotEnd;

			// Rotates a 1100 push along local x by the bullet's z angle, so the bullet flies where
			// the gun points.
			Vector3 gunForce = Quaternion.AngleAxis(bullet.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0f, 0f);
			
			bullet.GetComponent<Rigidbody2D>().AddForce(gunForce);
			

			for(int i = 0; i < 2; ++i)
			{
				GameObject _explode = Instantiate(Singleton<CannonHero>.Instance.explodeObj);
				_explode.transform.position = firePoint.transform.position;
			}

			gun.transform.localPosition -= new Vector3(0.15f, 0f, 0f);
            LeanTween.moveLocalX(gun, gun.transform.localPosition.x + 0.15f, time);

            yield return new WaitForSeconds(time);
		}

		// Recover runs only after the last bullet has spawned, not when the bullets land.
		Recover();

		yield return null;
	}
	
	IEnumerator GearRotate()
	{
		// Runs until stopped from Aim or Fire; the gears turn only while armed and below 90
		// degrees, with gear2 turning half again as fast as gear1.
		while (true)
		{
            // While paused this waits one frame at a time and the gears stay still.
            if (Singleton<CannonHero>.Instance.isPaused)
            {
                yield return null;
                continue;
            }
            
			if (isAction && shootAngle < 90f)
			{
				gear1.transform.Rotate(Vector3.forward, aimSpd * 2f);
				gear2.transform.Rotate(Vector3.forward, aimSpd * 3f);
			}

			yield return new WaitForFixedUpdate();
		}
	}

	public void ShotEnd()
	{
		// Callbacks that arrive after the hero has stopped firing are ignored.
		if (!isFire) return;

		shotNum--;
		// E.g. in a 5-shot burst the fifth callback brings shotNum to 0 and ends the round.
		if (shotNum <= 0)
		{
            Singleton<CannonHero>.Instance.isGameOver = true;
        }
	}

	public override void Dead()
	{
		isDead = true;
		animator.SetBool("isDead", true);
		
		Stay();
		
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
        Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.heroDeadSFXAudio, "pitch", 0.7f, "volume", 0.3f);

        gun.GetComponent<Collider2D>().enabled = true;
		gun.GetComponent<CompPart>().Explode(false, false, 1f);
		gun.transform.parent = null;

		gear1.GetComponent<Collider2D>().enabled = true;
		gear1.GetComponent<CompPart>().Explode(false, false, 0.25f);
		gear1.transform.parent = null;

		gear2.GetComponent<Collider2D>().enabled = true;
		gear2.GetComponent<CompPart>().Explode(false, false, 0.25f);
		gear2.transform.parent = null;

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

    public override void Reset()
	{
        base.Reset();

		// Undoes Dead for the gears: stops their motion, makes them kinematic without collision,
		// and re-parents them at their cached spots.
		gear1.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		gear1.GetComponent<Rigidbody2D>().angularVelocity = 0f;
		gear1.GetComponent<Rigidbody2D>().isKinematic = true;
		gear1.GetComponent<Collider2D>().enabled = false;
		gear1.transform.parent = transform;
		gear1.transform.localPosition = ori_gear1_pos;
		
		gear2.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		gear2.GetComponent<Rigidbody2D>().angularVelocity = 0f;
		gear2.GetComponent<Rigidbody2D>().isKinematic = true;
		gear2.GetComponent<Collider2D>().enabled = false;
		gear2.transform.parent = transform;
		gear2.transform.localPosition = ori_gear2_pos;
	}
}
