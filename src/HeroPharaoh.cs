/*
 * Controls a hero that fires one dark fireball with a puff of smoke, larger on a bravo fire, and
 * handles its death. Aim arms the hero by setting isAction and tr.time. Fire runs only while
 * isAction is set and isFire is not, then sets isFire and clears isAction. No OnShotEnd callback
 * is set on the fireball.
 */
using UnityEngine;
using Rentelor;

public class HeroPharaoh : Hero {

	/// <summary>
	/// Lower than the other heroes here, so the fireball leaves slowly, pushed with 250 along the
	/// gun's aim.
	/// </summary>
	float fireForce = 250;

	public override void Aim() {
		if(isFire) {
			return;
		}

		tr.time = 5;

		isAction = true;

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.weaponCockSFXAudio, "pitch", 1.5f, "volume", 0.6f);
	}

	public override void Fire() {
		if(!isAction || isFire) {
			return;
		}
		animator.SetBool("isAim", false);
		tr.time = 0;

		if(IsOnBravoFire()) {
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.fireballSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 1.0f);
		}else{
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.fireballSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.5f);
		}

		//发射
		GameObject fireball = Instantiate (CannonHero.Instance.darkFireballObj);
		fireball.transform.position = firePoint.transform.position;
		fireball.transform.rotation = gun.transform.rotation;
		if(IsOnBravoFire()) {
			// Bravo fire grows the fireball and, below, every smoke puff by 1.5 times.
			fireball.transform.localScale *= 1.5f;
		}

		Vector3 f = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0, 0);
		fireball.GetComponent<Rigidbody2D>().AddForce(f);

		isFire = true;
		isAction = false;

		for (int i = 0; i < 5; i++) {
			GameObject smoke = Instantiate (CannonHero.Instance.smokeObj);
			smoke.transform.position = firePoint.transform.position;
			// Each puff gets a random push of -50..99 on both axes.
			smoke.GetComponent<Rigidbody2D> ().AddForce (
				new Vector2 (Random.Range(-50, 100), Random.Range(-50, 100))
			);
			// Random.Range(0, 100) on ints gives 0..99, so about half the puffs are black and
			// expanding and the rest orange and shrinking.
			if (Random.Range (0, 100) % 2 == 0) {
				smoke.GetComponent<SpriteRenderer> ().color = Color.black;
				smoke.GetComponent<Smoke> ().type = Smoke.Type.EXPAND;
			} else {
				// The green channel is 0.1..0.9, so these puffs range from red-orange to yellow.
				smoke.GetComponent<SpriteRenderer> ().color = new Color (
					1f,
					0.5f + Random.Range (-0.4f, 0.4f),
					0f, 1.0f
				);
				smoke.GetComponent<Smoke> ().type = Smoke.Type.SHRINK;
			}
			if(IsOnBravoFire()) {
				smoke.transform.localScale *= 1.5f;
			}
		}

		gun.transform.localPosition -= new Vector3 (0.1f, 0, 0);
		LeanTween.moveLocalX (gun, gun.transform.localPosition.x + 0.1f, 0.2f);
	}

    public override void Dead() {
        isDead = true;
        animator.SetBool("isDead", true);
        Stay();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.heroDeadSFXAudio, "pitch", 0.4f, "volume", 0.5f);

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

		// The body is handed to physics and flung up with a random spin.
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
