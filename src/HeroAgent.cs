/*
 * Drives a hero that aims with a visible beam sprite, fires one sniper bullet, and dies in a burst
 * of debris. Aim must run first: it sets isAction and shows the beam. Fire only goes ahead while
 * isAction is set and isFire is not, and it clears isAction, so each Aim allows at most one Fire.
 * On a bravo fire the beam is longer, thicker and magenta and the shot is louder; otherwise the
 * beam is shorter and red.
 */
using UnityEngine;
using Rentelor;

public class HeroAgent : Hero {

	public GameObject beam;
	float fireForce = 1000;

	void Start() {
		aimSpd *= 0.7f;
	}

	public override void Aim() {
		if(isFire) {
			return;
		}
		tr.time = 0;

		isAction = true;
		beam.SetActive(true);
		if(IsOnBravoFire()) {
			// Alpha starts at 0 so the LeanTween call fades the beam in; the bravo fade takes 0.1s
			// instead of 0.3s.
			beam.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 0);
			beam.transform.localScale = new Vector3(90, 0.3f, beam.transform.localScale.z);
			LeanTween.alpha(beam, 1, 0.1f);
		}else{
			beam.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
			beam.transform.localScale = new Vector3(25, 0.15f, beam.transform.localScale.z);
			LeanTween.alpha(beam, 1, 0.3f);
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
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperSFXAudio, "pitch", Random.Range(0.75f, 1.0f), "volume", 1.0f);
		}else{
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.sniperSFXAudio, "pitch", Random.Range(0.75f, 1.25f), "volume", 0.5f);
		}

		GameObject snipe = Instantiate (CannonHero.Instance.sniperBulletObj);
		snipe.transform.position = firePoint.transform.position;
		snipe.transform.rotation = gun.transform.rotation;

		// Rotates (fireForce, 0, 0) by the gun's z angle, so at 90 degrees the force is (0, 1000,
		// 0), straight up.
		Vector3 f = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0, 0);
		snipe.GetComponent<Rigidbody2D>().AddForce(f);

		isFire = true;
		isAction = false;

		for (int i = 0; i < 3; i++) {
			snipe = Instantiate (CannonHero.Instance.explodeObj);
			snipe.transform.position = firePoint.transform.position;
		}

		gun.transform.localPosition -= new Vector3 (0.2f, 0, 0);
		// The target x is read after the 0.2 kick-back, so the tween brings the gun back to where
		// it was.
		LeanTween.moveLocalX (gun, gun.transform.localPosition.x + 0.2f, 0.2f);
		beam.SetActive(false);
	}

	public override void Dead() {
		isDead = true;
		animator.SetBool ("isDead", true);
		Stay ();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.heroDeadSFXAudio, "pitch", 1.4f, "volume", 0.5f);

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

		// Turning off isKinematic lets the random push and spin take effect; integer Random.Range
		// excludes the max, so x lies in -300..149 and y in 300..499.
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
