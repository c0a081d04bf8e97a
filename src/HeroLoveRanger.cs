/*
 * Controls a hero with no aim beam that fires laser balls, one normally or three on a bravo fire,
 * and ends the round when all of them report back. Aim only arms the hero: it sets isAction,
 * resets shotNum to 0 and sets tr.time to 5. Fire runs while isAction is set and isFire is not. It
 * sets shotNum to the number of balls and hooks each ball's OnShotEnd to ShotEnd, which counts
 * down and sets CannonHero.Instance.isGameOver at zero.
 */
using UnityEngine;
using Rentelor;

public class HeroLoveRanger : Hero {

	public override void Aim() {
		if(isFire) {
			return;
		}
		shotNum = 0;
		tr.time = 5;

		isAction = true;

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.weaponCockSFXAudio, "pitch", 0.9f, "volume", 0.6f);
	}

	public override void Fire() {
		if(!isAction || isFire) {
			return;
		}
		animator.SetBool("isAim", false);
		tr.time = 0;

		// Bravo fire plays both laser sounds louder; IsOnBravoFire is asked again below to pick
		// the ball count.
		if(IsOnBravoFire()) {
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.laserSFXAudio, "pitch", Random.Range(1.0f, 1.25f), "volume", 1.0f);
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.laserCannonSFXAudio, "pitch", Random.Range(0.8f, 1.5f), "volume", 3.0f);
		}else{
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.laserSFXAudio, "pitch", Random.Range(1.0f, 1.5f), "volume", 0.5f);
			OGAudioMgr.Instance.playSFX(CannonHero.Instance.laserCannonSFXAudio, "pitch", Random.Range(0.8f, 1.5f), "volume", 2.0f);
		}

		if(IsOnBravoFire()) {
			// Three balls leave at 0, 10 and -10 degrees from the aim, each pushed with 600 along
			// its own rotation.
			shotNum = 3;

			LaserBall ball = Instantiate (CannonHero.Instance.laserBallObj).GetComponent<LaserBall>();
			ball.transform.position = firePoint.transform.position;
			ball.transform.rotation = gun.transform.rotation;

			ball.OnShotEnd = ShotEnd;

			Vector3 f = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(600, 0, 0);
			ball.GetComponent<Rigidbody2D>().AddForce(f);

			ball = Instantiate (CannonHero.Instance.laserBallObj).GetComponent<LaserBall>();
			ball.transform.position = firePoint.transform.position;
			ball.transform.rotation = gun.transform.rotation;
			ball.transform.Rotate(Vector3.back, 10);

			ball.OnShotEnd = ShotEnd;

			f = Quaternion.AngleAxis(ball.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(600, 0, 0);
			ball.GetComponent<Rigidbody2D>().AddForce(f);

			ball = Instantiate (CannonHero.Instance.laserBallObj).GetComponent<LaserBall>();
			ball.transform.position = firePoint.transform.position;
			ball.transform.rotation = gun.transform.rotation;
			ball.transform.Rotate(Vector3.back, -10);

			ball.OnShotEnd = ShotEnd;

			f = Quaternion.AngleAxis(ball.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(600, 0, 0);
			ball.GetComponent<Rigidbody2D>().AddForce(f);
		}else{
			// A single ball, so one ShotEnd call brings shotNum to 0 and ends the round.
			shotNum = 1;

			LaserBall ball = Instantiate (CannonHero.Instance.laserBallObj).GetComponent<LaserBall>();
			ball.transform.position = firePoint.transform.position;
			ball.transform.rotation = gun.transform.rotation;

			ball.OnShotEnd = ShotEnd;

			Vector3 f = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(600, 0, 0);
			ball.GetComponent<Rigidbody2D>().AddForce(f);
		}

		isFire = true;
		isAction = false;

		// The gun kicks back 0.1, then is tweened over 0.2s to the x it had before.
		gun.transform.localPosition -= new Vector3 (0.1f, 0, 0);
		LeanTween.moveLocalX (gun, gun.transform.localPosition.x + 0.1f, 0.2f);
	}

	/// <summary>
	/// Example on bravo fire: shotNum 3 falls to 2, 1, 0, and the third call sets isGameOver.
	/// </summary>
	public void ShotEnd() {
		shotNum--;
		if(shotNum <= 0) {
			CannonHero.Instance.isGameOver = true;
		}
	}

    public override void Dead() {
        isDead = true;
        animator.SetBool("isDead", true);
        Stay();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.8f, "volume", 3f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.heroDeadSFXAudio, "pitch", 1.3f, "volume", 0.5f);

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

		// The body goes dynamic and is flung with a random force (x -300..149, y 300..499) and
		// torque.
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
