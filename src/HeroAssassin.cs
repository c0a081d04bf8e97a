/*
 * Controls a hero that aims with a green or cyan beam, fires a three-bullet spread, and ends the
 * round once all three bullets report back. Aim sets isAction and shows the beam, and Fire runs
 * only while isAction is set and isFire is not. Fire sets shotNum to 3 and gives every bullet
 * ShotEnd as its OnShotEnd callback. ShotEnd counts down and sets CannonHero.Instance.isGameOver.
 * Start raises aimSpd by 15 percent, once per object.
 */
using UnityEngine;
using Rentelor;

public class HeroAssassin : Hero {

	public GameObject beam;
	float fireForce = 1000;

	void Start() {
		aimSpd *= 1.15f;
	}

	public override void Aim() {
		if(isFire) {
			return;
		}
		tr.time = 0;

		isAction = true;
		beam.SetActive(true);
		if(IsOnBravoFire()) {
			beam.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 0);
			beam.transform.localScale = new Vector3(35, 0.4f, beam.transform.localScale.z);
			LeanTween.alpha(beam, 1, 0.05f);
		}else{
			beam.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, 0);
			beam.transform.localScale = new Vector3(15, 0.2f, beam.transform.localScale.z);
			LeanTween.alpha(beam, 1, 0.1f);
		}
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.weaponCockSFXAudio, "pitch", 0.85f, "volume", 0.6f);
	}

	public override void Fire() {
		if(!isAction || isFire) {
			return;
		}
		animator.SetBool("isAim", false);
		tr.time = 0;

		if(IsOnBravoFire()) {
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperSFXAudio, "pitch", Random.Range(0.9f, 1f), "volume", 1.0f);
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperXSFXAudio, "pitch", Random.Range(0.8f, 1.0f), "volume", 1.25f);
		}else{
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperSFXAudio, "pitch", Random.Range(1f, 1.25f), "volume", 0.5f);
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperXSFXAudio, "pitch", Random.Range(0.95f, 1.1f), "volume", 0.6f);
		}

		// One count per bullet below, set before any callback is wired.
		shotNum = 3;
		SnipeX snipe = Instantiate (CannonHero.Instance.sniperXBulletObj).GetComponent<SnipeX>();
		snipe.transform.position = firePoint.transform.position;
		snipe.transform.rotation = gun.transform.rotation;

		snipe.OnShotEnd = ShotEnd;

		// Force follows the bullet's own z rotation, so the center bullet gets the full 1000 along
		// the aim.
		Vector3 f = Quaternion.AngleAxis(snipe.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0, 0);
		snipe.GetComponent<Rigidbody2D>().AddForce(f);

		snipe = Instantiate (CannonHero.Instance.sniperXBulletObj).GetComponent<SnipeX>();
		snipe.transform.position = firePoint.transform.position;
		snipe.transform.rotation = gun.transform.rotation;
		// The side bullets are turned 1 degree either way and get a random force between 500 and
		// 1000. This fans the spread out and staggers the bullets.
		snipe.transform.Rotate(Vector3.back, 1);

		snipe.OnShotEnd = ShotEnd;

		f = Quaternion.AngleAxis(snipe.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(Random.Range(fireForce/2, fireForce), 0, 0);
		snipe.GetComponent<Rigidbody2D>().AddForce(f);

		snipe = Instantiate (CannonHero.Instance.sniperXBulletObj).GetComponent<SnipeX>();
		snipe.transform.position = firePoint.transform.position;
		snipe.transform.rotation = gun.transform.rotation;
		snipe.transform.Rotate(Vector3.back, -1);

		snipe.OnShotEnd = ShotEnd;

		f = Quaternion.AngleAxis(snipe.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(Random.Range(fireForce/2, fireForce), 0, 0);
		snipe.GetComponent<Rigidbody2D>().AddForce(f);

		isFire = true;
		isAction = false;

		// Ten explosion bits burst from the muzzle, pushed along world x by 40..79 and up or down
		// by -80..79.
		for (int i = 0; i < 10; i++) {
			GameObject explode = Instantiate (CannonHero.Instance.explodeObj);
			explode.transform.position = firePoint.transform.position;
			explode.GetComponent<Rigidbody2D> ().AddForce (
				new Vector2 (Random.Range(40, 80), Random.Range(-80, 80))
			);
		}

		gun.transform.localPosition -= new Vector3 (0.2f, 0, 0);
		LeanTween.moveLocalX (gun, gun.transform.localPosition.x + 0.2f, 0.2f);
		beam.SetActive(false);
	}

	/// <summary>
	/// Called by each bullet when its shot ends. With shotNum at 3, the third call takes it to 0
	/// and sets isGameOver; any extra call leaves it at or below 0 and sets the flag again.
	/// </summary>
	public void ShotEnd() {
		shotNum--;
		if(shotNum <= 0) {
			CannonHero.Instance.isGameOver = true;
		}
	}

	public override void Dead() {
		isDead = true;
		animator.SetBool ("isDead", true);
		Stay ();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3.0f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.heroDeadSFXAudio, "pitch", 0.45f, "volume", 0.5f);

		gun.GetComponent<CompPart> ().Explode (false, false, 1f);
		gun.GetComponent<Collider2D> ().enabled = true;
		gun.transform.parent = null;

		for (int i = 0; i < 10; i++) {
			GameObject ex = Instantiate (CannonHero.Instance.explodeObj);
			ex.transform.position = transform.position;
		}

		for (int i = 0; i < 10; i++) {
			GameObject ash = Instantiate (CannonHero.Instance.ashObj);
			ash.transform.position = transform.position + 
				new Vector3 (Random.Range(-0.5f, 0.5f), Random.Range(-0.2f, 0.2f), 0);
		}

		// Physics takes over the body, which then gets an upward random push and spin.
		GetComponent<Rigidbody2D> ().isKinematic = false;
		GetComponent<Rigidbody2D> ().AddForce (
			new Vector2 (
				Random.Range (-300, 150),
				Random.Range (300, 500)
			)
		);
		GetComponent<Rigidbody2D> ().AddTorque (
			Random.Range (-40, 40)
		);
    }
}
