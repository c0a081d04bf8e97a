/*
 * Controls a hero that fires a timed volley of rockets from a coroutine and ends the round when
 * the counted rockets report back. Aim arms the hero. Fire, guarded by isAction and isFire, sets
 * shotNum to 3, or 5 on a bravo fire, and starts FireMany. FireMany copies shotNum into its own
 * counter and launches one rocket per step with ShotEnd as its callback. It calls Recover when
 * done.
 */
using UnityEngine;
using System.Collections;
using Rentelor;

public class HeroMarauder : Hero {

	float fireForce = 500;

	public override void Aim() {
		if(isFire) {
			return;
		}
		tr.time = 5;

		isAction = true;

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.weaponCockSFXAudio, "pitch", 0.8f, "volume", 0.8f);
	}

	public override void Fire() {
		if(!isAction || isFire) {
			return;
		}
		animator.SetBool("isAim", false);
		tr.time = 0;

		shotNum = 3;

		if(IsOnBravoFire()) {
			shotNum += 2;
		}

		isFire = true;
		isAction = false;

		StartCoroutine (FireMany ());
	}

	IEnumerator FireMany() {
		int fireNum = shotNum;
		float deg = 0;
		// Delay between rockets and length of each recoil tween; bravo fire halves it to 0.1s.
		float time = 0.2f;

		if(IsOnBravoFire()) {
			time /= 2;
		}

		// The volley stops as soon as isWalking is set, before the next rocket.
		while (fireNum > 0 && !isWalking) {
			fireNum--;

			if(IsOnBravoFire()) {
				OGAudioMgr.Instance.playSFX(CannonHero.Instance.cannonSFXAudio, "pitch", Random.Range(1.5f, 2.0f), "volume", 1.0f);
			}else{
				OGAudioMgr.Instance.playSFX(CannonHero.Instance.cannonSFXAudio, "pitch", Random.Range(1.25f, 1.5f), "volume", 0.6f);
			}

			//发射鲨鱼导弹
			SharkRocket shark = Instantiate (CannonHero.Instance.sharkRocketObj).GetComponent<SharkRocket>();
			// The gun turns a further 0, 2, 4... degrees before each rocket, so three rockets
			// leave at 0, 2 and 6 degrees from the first aim.
			gun.transform.Rotate (Vector3.back, -deg);
			deg += 2;
			shark.transform.position = firePoint.transform.position;
			shark.transform.rotation = gun.transform.rotation;
			shark.OnShotEnd = ShotEnd;

			Vector3 f = Quaternion.AngleAxis(shark.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(fireForce, 0, 0);
			shark.GetComponent<Rigidbody2D>().AddForce(f);

			for (int i = 0; i < 5; i++) {
				GameObject explode = Instantiate (CannonHero.Instance.explodeObj);
				explode.transform.position = firePoint.transform.position;
			}

			gun.transform.localPosition -= new Vector3 (0.25f, 0, 0);
			LeanTween.moveLocalX (gun, gun.transform.localPosition.x + 0.25f, time);

			yield return new WaitForSeconds (time);
		}

		// Recover runs after the volley, whether it finished or was cut short by walking.
		Recover ();
		yield return null;
	}

	public void ShotEnd() {
		// Callbacks that arrive while isFire is clear are ignored and do not count.
		if(!isFire) {
			return;
		}
		shotNum--;
		if(shotNum <= 0) {
			CannonHero.Instance.isGameOver = true;
		}
	}

    public override void Dead() {
        isDead = true;
        animator.SetBool("isDead", true);
        Stay();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3.0f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.heroDeadSFXAudio, "pitch", 0.7f, "volume", 0.3f);

        gun.GetComponent<Collider2D>().enabled = true;
        gun.GetComponent<CompPart>().Explode(false, false, 1f);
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
