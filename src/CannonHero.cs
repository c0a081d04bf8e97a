/*
 * Runs one session of the side-scrolling shooter. Init must come before Run. Init resets the
 * counters and flags, builds a fresh hero from the given prefab, places two stage sets 12.8 units
 * apart and starts the game music. Run turns on touch input and starts GameLoop, a state machine
 * that advances one GameState per fixed update. The loop reacts to public flags set outside it:
 * Enemy sets isScore, isHeadshot and bravo, and isGameOver, isSuicide and isContinue come from
 * elsewhere. On every second scored step, the two stage sets swap places so the ground keeps ahead
 * of the hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rentelor;


//*******************************************************************************
// CannonHero
//*******************************************************************************
public class CannonHero : Singleton<CannonHero>,IBaseGame
{
	public MessageHUD msgHUD;
	public HowInfoHUD howInfoHUD;
	public GameObject touchArea;

	public Hero hero;
	public Enemy targetEnemy;
	public StageSet stageSet1;
	public StageSet stageSet2;
	public BGScroller bgScroller;

	//sound fx
	public AudioClip clickSFXAudio;
	public AudioClip gameBGMAudio;
	public AudioClip resultBGMAudio;
	public AudioClip scoreSFXAudio;
	public AudioClip bonusSFXAudio;
	public AudioClip ultrakillSFXAudio;
	public AudioClip subCoinSFXAudio;
	public AudioClip cannonSFXAudio;
	public AudioClip rocketWhistleSFXAudio;
	public AudioClip fireworkSFXAudio;
	public AudioClip thunderSFXAudio;
	public AudioClip feverSFXAudio;
	public AudioClip laserSFXAudio;
	public AudioClip laserCannonSFXAudio;
	public AudioClip sniperSFXAudio;
	public AudioClip sniperXSFXAudio;
	public AudioClip explodeSFXAudio;
	public AudioClip fireBurnSFXAudio;
	public AudioClip fireballSFXAudio;
	public AudioClip weaponCockSFXAudio;
	public AudioClip coinSFXAudio;
	public AudioClip heroDeadSFXAudio;
	public AudioClip walkstepSFXAudio;

	/// <summary>
	/// bravo counts headshots in a row. Enemy adds one per plain headshot and sets it back to 0 on
	/// body kills, ultra kills and when it shoots the hero. Reaching bravoCond (default 3) triggers
	/// fever and the next ultra kill.
	/// </summary>
	public int curScore;
	public int bestScore;
	public int bravo;
	public int bravoCond = 3;
	public int enemyKill;
	public int curEnemyID;
	public int themeID;
	public int continueCount;

	public bool isKillHero;
	public bool isSuicide;
	public bool isScore;
	public bool isHeadshot;
	public bool isPaused;
	public bool isGameOver;
	public bool isNewGame;
	public bool isContinue;

	public Sprite shopBtnSelect;
	public Sprite shopBtnBuy;

	public Sprite soundOn;
	public Sprite soundOff;
	public Sprite musicOn;
	public Sprite musicOff;

	//object prefabs
	public GameObject enemyObj;
	public GameObject rocketObj;
	public GameObject sharkRocketObj;
	public GameObject fireworkRocketObj;
	public GameObject fireballObj;
	public GameObject darkFireballObj;
	public GameObject electricBallObj;
	public GameObject laserObj;
	public GameObject laserBallObj;
	public GameObject sniperBulletObj;
	public GameObject sniperXBulletObj;
	public GameObject reaperBulletObj;
	public GameObject bulletObj;
	public GameObject coinObj;
	public GameObject gem1Obj;
	public GameObject gem2Obj;
	public GameObject gem3Obj;
	public GameObject gem4Obj;
	public GameObject explodeObj;
	public GameObject fireworkObj;
	public GameObject ashObj;
	public GameObject smokeObj;
	public GameObject fireSmokeObj;
	public GameObject lightningSmokeObj;
	public GameObject fireObj;

	//delegates
	public GameEndCallback OnGameEnded;
	public CoinPickedCallback OnCoinPicked;
	/// <summary>
	/// Enemy calls this after every kill without a null check, so it must be assigned before play
	/// starts.
	/// </summary>
	public ScoredCallback OnScored; 

	//logic
	private GameState gameStatus;
	/// <summary>
	/// Leapfrogging pair: curStage is under the hero and nextStage lies ahead of it. Both are
	/// swapped in the NEXT state.
	/// </summary>
	private StageSet curStage;
	private StageSet nextStage;
	/// <summary>
	/// Recorded only on the isGameOver path. A continue puts the hero back here.
	/// </summary>
	private Vector3 heroDeadPos;
	/// <summary>
	/// Target x values for the MOVE state. Both are set 6.4 units ahead of the hero and camera on
	/// each score.
	/// </summary>
	private float targetMove = 0;
	private float targetMoveCam = 0;
	/// <summary>
	/// Counts scored steps since the last stage swap. It is reset to 0 on each swap.
	/// </summary>
	private int offset;

	private void Start()
	{
		OG.Tech.LevelScene_OnEnable();
	}

	public void Init(int score, int coin, GameObject characterPrefab)
	{
		touchArea.SetActive(false);
		msgHUD.Reset();
		howInfoHUD.Reset();
		curScore = score;
		if (hero != null)
		{
			hero.Reset();
			Destroy(hero.gameObject);
		}
		hero = Instantiate(characterPrefab).GetComponent<Hero>();
		hero.transform.SetParent(this.transform, true);

		isNewGame = true;
		isScore = false;
		isHeadshot = false;
		isGameOver = false;
		isKillHero = false;
		isSuicide = false;
		isPaused = false;
		isContinue = false;
		bravo = 0;
		enemyKill = 0;
		curEnemyID = 0;
		continueCount = 0;
		themeID = OG.Datastore.db.themeID;
		// Themes rotate through 0–5 across games. If 5 is stored, this game uses 5 and the next
		// one gets 0.
		OG.Datastore.db.themeID = (OG.Datastore.db.themeID + 1) % 6;

		stageSet1.transform.localPosition = Vector3.zero;
		stageSet1.Reset(0);
		// The second stage starts one width (12.8) to the right. Its Reset gets a base number two
		// above the first stage's.
		stageSet2.transform.localPosition = stageSet1.transform.localPosition + new Vector3(12.8f, 0, 0);
		stageSet2.Reset(stageSet1.baseNum + 2);
		curStage = stageSet1;
		nextStage = stageSet2;
		offset = 0;
		targetMove = 0;
		targetMoveCam = 0;

		bgScroller.Advance(false);
		// The camera x goes back to 0 between the two scroller calls, so Reset sees the camera at
		// the start.
		Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
		bgScroller.Reset();

		OGAudioMgr.Instance.setBGMVolume(0.4f);
		OGAudioMgr.Instance.playBGM(gameBGMAudio, true);
		OGAudioMgr.Instance.setEnabledBGM(!OG.Datastore.db.isMusicOff);
		OGAudioMgr.Instance.setEnabledSFX(!OG.Datastore.db.isSoundOff);

		// Starting in NEXT makes the first loop pass raise curEnemyID to 1 and ready the hero.
		gameStatus = GameState.NEXT;
	}

	public void Run()
	{
		touchArea.SetActive(true);
		isNewGame = false;
		StartCoroutine(GameLoop());
	}

	/// <summary>
	/// GameLoop stops, but gameStatus is kept. A later Run starts a new loop from that state.
	/// </summary>
	public void Stop()
	{
		touchArea.SetActive(false);
		StopAllCoroutines();
	}

	/// <summary>
	/// Each pass handles exactly one state and then waits for the next fixed update. Movement
	/// speeds below are therefore per physics step.
	/// </summary>
	IEnumerator GameLoop()
	{
		while(true)
		{
			switch(gameStatus)
			{
				case GameState.NEXT:
					curEnemyID += 1;
					hero.Ready();

					// Swaps happen only when the score is above 0. Trace: first score gives offset
					// 1, second gives offset 2, which swaps. The stage left behind then jumps 25.6
					// units, two stage widths, past the new current one. Two 6.4 moves cover one
					// 12.8 stage.
					if(curScore > 0)
					{ 
						offset += 1;
						if( (offset > 0)&&( (offset % 2) == 0) )
						{
							StageSet tmp = curStage;
							curStage = nextStage;
							nextStage = tmp;
							nextStage.transform.localPosition += new Vector3(25.6f, 0, 0);
							nextStage.Reset(curStage.baseNum + 2);
							offset = 0;
						}
					}
					gameStatus = GameState.IDLE;
					break;

				case GameState.IDLE:
					// Checks run in priority order: suicide, then game over, then score. Without
					// any flag, IDLE simply waits.
					if(isSuicide)
					{
						gameStatus = GameState.DEAD;
					}
					else if(isGameOver)
					{
						msgHUD.SetInfo1("MISS", new Color(1f, 1f, 1f, 1f), 1.1f);
						isKillHero = true;
						heroDeadPos = hero.transform.localPosition;
						gameStatus = GameState.DEAD;
					}
					else if(isScore)
					{
						isScore = false;
						targetMove = hero.transform.localPosition.x + 6.4f;
						targetMoveCam = Camera.main.transform.localPosition.x + 6.4f;

						// With bravo at or above bravoCond and no fever active, the loop shows
						// FEVER, waits 1 s and goes through ONFIRE. If fever is already active, it
						// walks on. A bravo of bravoCond-1 (2 by default) only lights the normal
						// fire. A bravo of 1 changes nothing.
						if(bravo > 0)
						{
							if(bravo >= bravoCond)
							{
								if(!hero.IsOnBravoFire())
								{
									msgHUD.SetInfo2("FEVER !", new Color(1f, 0.6f, 0f, 1f), 2f);
									hero.Recover();
									hero.CatchingBravoFire();
									yield return new WaitForSeconds(1f);
									gameStatus = GameState.ONFIRE;
									break;
								}
							}
							else if(bravo >= (bravoCond-1))
							{
								hero.CatchingFire();
							}
						}
						else
						{
							// bravo 0 means the streak broke. If fever was on, the loop waits 1 s
							// before putting the fire out.
							if(hero.IsOnBravoFire())
							{
								yield return new WaitForSeconds(1f);
							}
							hero.CeaseFire();
						}

						hero.Walk();
						bgScroller.Advance(true);
						gameStatus = GameState.MOVE;
					}
					break;

				case GameState.ONFIRE:
					hero.Walk();
					bgScroller.Advance(true);
					gameStatus = GameState.MOVE;
					break;

				// The hero moves 0.1 and the camera 0.08 per step, each clamped at its target. The
				// hero needs 64 steps for 6.4 units and the camera 80, so only the camera's
				// arrival stops the scroll and returns to NEXT.
				case GameState.MOVE:
					if(hero.transform.localPosition.x < targetMove)
					{
						hero.transform.localPosition += new Vector3(0.1f, 0, 0);
						if(hero.transform.localPosition.x > targetMove)
						{
							hero.transform.localPosition = new Vector3(targetMove, hero.transform.localPosition.y, hero.transform.localPosition.z);
						}
					}
					if(Camera.main.transform.localPosition.x < targetMoveCam)
					{
						Camera.main.transform.localPosition += new Vector3(0.08f, 0, 0);
						if(Camera.main.transform.localPosition.x > targetMoveCam)
						{
							Camera.main.transform.localPosition = new Vector3(targetMoveCam, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
							bgScroller.Advance(false);
							gameStatus = GameState.NEXT;
						}
					}
					break;

				case GameState.DEAD:
					hero.CeaseFire();
					// Suicide kills the hero directly. Otherwise the loop stays in DEAD until
					// hero.isDead is set, such as by the enemy's shot. It then waits 0.5 s.
					if(isSuicide)
					{
						hero.Dead();
						yield return new WaitForSeconds(0.5f);
						gameStatus = GameState.FAIL;
					}
					else if(hero.isDead)
					{
						yield return new WaitForSeconds(0.5f);
						gameStatus = GameState.FAIL;
					}
					break;

				case GameState.FAIL:
					OGAudioMgr.Instance.setBGMVolume(0.3f);
					OGAudioMgr.Instance.playBGM(resultBGMAudio, true);
					// Runs once per death, because the state moves on to TRANS right away. The
					// second argument is always 0 here.
					OnGameEnded(curScore, 0);
					gameStatus = GameState.TRANS;
					break;

				case GameState.TRANS:
					// The loop idles here until isContinue is set. The hero then returns to
					// heroDeadPos, the streak is cleared, and the same enemy id is reset so that
					// enemy is the target again.
					if(isContinue)
					{
						isGameOver = false;
						isKillHero = false;
						isSuicide = false;
						hero.Reset();
						hero.transform.localPosition = heroDeadPos;
						isContinue = false;
						bravo = 0;
						targetEnemy.GetComponent<Enemy>().Reset(curEnemyID);
						OGAudioMgr.Instance.setBGMVolume(0.4f);
						OGAudioMgr.Instance.playBGM(gameBGMAudio, true);
						gameStatus = GameState.IDLE;
					}
					break;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Firing happens when the finger lifts. It only fires in IDLE, so taps during movement or
	/// death do nothing.
	/// </summary>
	public void OnTouchUp()
	{
		if(isPaused)
		{
			return;
		}

		if(gameStatus == GameState.IDLE)
		{
			hero.Fire();
        }
	}

	public void OnTouchDown()
	{
		if(isPaused)
		{
			return;
		}

		if(gameStatus == GameState.IDLE)
		{
			hero.Aim();
        }
		// The help HUD is dismissed on any press that isn't paused, whatever the game state.
		howInfoHUD.Dismiss();
	}

}
