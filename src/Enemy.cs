/*
 * Drives one enemy. An enemy only acts when its id equals CannonHero.curEnemyID, and Update then
 * registers it as targetEnemy. Update takes the pending isHeadshot flag and picks a headshot or an
 * ultra kill from bravo. When isKillHero is set and the hero is alive, it turns the gun 1.2
 * degrees per frame toward the hero, then fires one bullet. Triggers from colliders whose name
 * contains "ATK" give a body kill or an ultra kill. Every kill path sets isScore, adds score,
 * calls OnScored and frees the body to fly. The killed enemy is destroyed off screen or at the
 * next new game.
 */
using UnityEngine;
using Rentelor;

#pragma warning disable 618 

//*******************************************************************************
// Enemy
//*******************************************************************************
public class Enemy : MonoBehaviour
{
	public bool isKilled;
	public int id;

	public CompPart gun;
	public CompPart head;
	public CompPart body;
	public CompPart foot;
	public CompPart hand;
	/// <summary>
	/// Captured in Awake so Reset can restore the aim after the gun was turned to shoot the hero.
	/// </summary>
	private Quaternion ori_gun_rotation;

	private void Awake()
	{
		ori_gun_rotation = gun.transform.localRotation;
	}

	/// <summary>
	/// Also used on continue. It turns the animator back on, since kills and shooting turn it off,
	/// and passes the id on to the Head.
	/// </summary>
	public void Reset(int enemyID)
	{
		isKilled = false;
		id = enemyID;
		gun.transform.localRotation = ori_gun_rotation;
		GetComponent<Animator>().enabled = true;
		head.GetComponent<Head>().id = id;
	}

	private void Update()
	{
		if(isKilled)
		{
			// isNewGame is true from Init until Run, so bodies left from the last game are removed
			// then.
			if(CannonHero.Instance.isNewGame)
			{
				Destroy(this.gameObject);
			}
			return;
		}

		if(CannonHero.Instance.curEnemyID == id)
		{
			CannonHero.Instance.targetEnemy = this;
			if(CannonHero.Instance.isHeadshot)
			{
				// Example: bravo 3 gives an ultra kill and sets bravo to 0. bravo 2 gives a
				// headshot and raises bravo to 3. isHeadshot is cleared only after the kill, and
				// UltraKill uses that.
				if(CannonHero.Instance.bravo >= CannonHero.Instance.bravoCond)
				{
					UltraKill();
					CannonHero.Instance.bravo = 0;
				}
				else 
				{
					HeadShot();
					CannonHero.Instance.bravo += 1;
				}
				CannonHero.Instance.isHeadshot = false;
			}

			if(CannonHero.Instance.isKillHero)
			{
				if(!CannonHero.Instance.hero.isDead)
				{
					GetComponent<Animator>().enabled = false;

					// Unsigned angle (0–180) between the hero's local x axis and the direction
					// from the hero to the gun. While the gun's z rotation is below it, the gun
					// turns 1.2 degrees per frame. Once reached, it snaps and fires.
					float angle = Vector2.Angle(new Vector2(1, 0), CannonHero.Instance.hero.transform.InverseTransformDirection(gun.transform.position - CannonHero.Instance.hero.transform.position));
					if(gun.transform.rotation.eulerAngles.z < angle) 
					{
						gun.transform.Rotate(Vector3.forward, 1.2f);
					}
					else
					{
						gun.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward) ;
						OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", 0.5f, "volume", 3f);
						GameObject bulletObjIns = Instantiate(CannonHero.Instance.bulletObj);
						bulletObjIns.transform.position = gun.transform.position - gun.transform.right * 0.5f;
						bulletObjIns.transform.rotation = gun.transform.rotation; 
						// The force points along the gun's negative local x, 800 units, so the
						// bullet leaves the side that faces the hero. It spawns 0.5 units along
						// the same side.
						Vector3 direVec = Quaternion.AngleAxis(gun.transform.rotation.eulerAngles.z, Vector3.forward) * new Vector3(-800, 0, 0);
						bulletObjIns.GetComponent<Rigidbody2D>().AddForce(direVec);

						for(int i=0; i<3; i++)
						{
							GameObject explodeObjIns = Instantiate(CannonHero.Instance.explodeObj);
							explodeObjIns.transform.position = gun.transform.position - gun.transform.right * 0.5f;
						}

						// Clearing the flag limits the enemy to one shot. Clearing bravo ends any
						// headshot streak.
						CannonHero.Instance.isKillHero = false;
						CannonHero.Instance.bravo = 0;
					}
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Hits are ignored after game over, while a headshot is still pending, and on any enemy
		// that isn't the current one.
		if(CannonHero.Instance.isGameOver || CannonHero.Instance.isHeadshot || CannonHero.Instance.curEnemyID != id)
		{
			return;
		}

		if(!isKilled && coll.gameObject.name.Contains("ATK"))
		{
			if(CannonHero.Instance.bravo >= CannonHero.Instance.bravoCond)
			{
				UltraKill();
			}
			else 
			{
				Killed();
			}
			// Any body hit sets the streak back to 0, so only headshots build bravo.
			CannonHero.Instance.bravo = 0;
		}
	}

	void OnBecameInvisible()
	{
		if(isKilled)
		{
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Worth 2 points and one coin. The main collider is turned off so a later trigger can't kill
	/// the body a second time.
	/// </summary>
	private void HeadShot()
	{
		CannonHero.Instance.isScore = true;

		GetComponent<Animator>().enabled = false;

		GameObject coinObjIns = Instantiate(CannonHero.Instance.coinObj);
		coinObjIns.transform.position = this.transform.position;
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.bonusSFXAudio, "pitch", 1f, "volume", 0.45f);
		CannonHero.Instance.curScore += 2;
		CannonHero.Instance.OnScored(CannonHero.Instance.curScore);
		CannonHero.Instance.msgHUD.SetInfo1("HEADSHOT +2 pts", new Color(1f, 1f, 1f, 1f), 1.5f);

		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(40f, 80f), Random.Range(200, 250)));
		GetComponent<Rigidbody2D>().AddTorque(-100);

		isKilled = true;
		CannonHero.Instance.enemyKill += 1;
	}

	/// <summary>
	/// Worth 5 points plus five chest drops, 20 explosions, 20 ash pieces, and every body part
	/// blown apart.
	/// </summary>
	private void UltraKill()
	{
		CannonHero.Instance.isScore = true;

		GetComponent<Animator>().enabled = false;

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.ultrakillSFXAudio, "pitch", 1f, "volume", 0.5f);
		CannonHero.Instance.msgHUD.SetInfo2("ULTRA KILL +5 pts", new Color(1f, 0.2f, 0.55f, 1f), 1.75f);
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.bonusSFXAudio, "pitch", 1f, "volume", 0.8f);
		CannonHero.Instance.curScore += 5;
		CannonHero.Instance.OnScored(CannonHero.Instance.curScore);

		OpenChest();

		OGAudioMgr.Instance.playSFX(CannonHero.Instance.explodeSFXAudio, "pitch", Random.Range(0.8f, 1.2f), "volume", 0.8f);
		for(int i=0; i<20; i++)
		{
			GameObject explodeObjIns = Instantiate(CannonHero.Instance.explodeObj);
			explodeObjIns.transform.position = this.transform.position + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
		}

		// Called from Update, isHeadshot is still true, so the head is not exploded. Called from a
		// trigger, it is false (the early return ensures that), so the head explodes too.
		if(!CannonHero.Instance.isHeadshot)
		{
			head.Explode(true, true, 1f);
			head.GetComponent<Collider2D>().enabled = false;
		}
		gun.Explode(true, true, 1f);
		body.Explode(true, true, 1f);
		hand.Explode(true, true, 1f);
		foot.Explode(true, true, 1f);
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(40f, 80f), Random.Range(150, 250)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-250, 250));

		for(int i=0; i<20; i++)
		{
			GameObject ashObjIns = Instantiate(CannonHero.Instance.ashObj);
			ashObjIns.transform.position = this.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.2f, 0.2f), 0);
			ashObjIns.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-25, 25), Random.Range(250, 400)));
		}

		isKilled = true;
		CannonHero.Instance.enemyKill += 1;
	}

	/// <summary>
	/// Worth 1 point and one coin. The head collider is turned off as well so a later headshot
	/// can't score this body.
	/// </summary>
	private void Killed()
	{
		CannonHero.Instance.isScore = true;

		GetComponent<Animator>().enabled = false;
		GetComponent<Collider2D>().enabled = false;

		GameObject coinObjIns = Instantiate(CannonHero.Instance.coinObj);
		coinObjIns.transform.position = this.transform.position;
		OGAudioMgr.Instance.playSFX(CannonHero.Instance.scoreSFXAudio, "pitch", 1.1f, "volume", 0.45f);
		CannonHero.Instance.curScore += 1;
		CannonHero.Instance.OnScored(CannonHero.Instance.curScore);
		CannonHero.Instance.msgHUD.SetInfo1("+1 pt", new Color(1f, 1f, 1f, 1f), 1.25f);

		head.GetComponent<Collider2D>().enabled = false;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(40f, 80f), Random.Range(200, 300)));
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-250, 250));

		for(int i=0; i<10; i++)
		{
			GameObject ashObjIns = Instantiate(CannonHero.Instance.ashObj);
			ashObjIns.transform.position = this.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.2f, 0.2f), 0);
		}

		isKilled = true;
		CannonHero.Instance.enemyKill += 1;
	}

	/// <summary>
	/// Five drops. Each one rolls down a chain of fresh 0–99 draws. The odds per roll are 8/100 for
	/// gem4 (multiples of 13), then 10/100 for gem3 (multiples of 11), 15/100 for gem2 (multiples
	/// of 7) and 20/100 for gem1 (multiples of 5). A coin worth 1 is the fallback.
	/// </summary>
	private void OpenChest()
	{
		for(int i=0; i<5; i++)
		{
			if(Random.Range(0, 100) % 13 == 0)
			{
				GameObject coinObjIns = Instantiate(CannonHero.Instance.gem4Obj);
				coinObjIns.transform.position = this.transform.position;
				coinObjIns.GetComponent<Coin>().SetPrice(5);
			}
			else if(Random.Range(0, 100) % 11 == 0)
			{
				GameObject coinObjIns = Instantiate(CannonHero.Instance.gem3Obj);
				coinObjIns.transform.position = this.transform.position;
				coinObjIns.GetComponent<Coin>().SetPrice(4);
			}
			else if(Random.Range(0, 100) % 7 == 0)
			{
				GameObject coinObjIns = Instantiate(CannonHero.Instance.gem2Obj);
				coinObjIns.transform.position = this.transform.position;
				coinObjIns.GetComponent<Coin>().SetPrice(3);
			}
			else if(Random.Range(0, 100) % 5 == 0)
			{
				GameObject coinObjIns = Instantiate(CannonHero.Instance.gem1Obj);
				coinObjIns.transform.position = this.transform.position;
				coinObjIns.GetComponent<Coin>().SetPrice(2);
			}
			else 
			{
				GameObject coinObjIns = Instantiate(CannonHero.Instance.coinObj);
				coinObjIns.transform.position = this.transform.position;
				coinObjIns.GetComponent<Coin>().SetPrice(1);
			}
		}
	}




}
