/*
 * Places a pair of towers, each carrying an enemy, for a stage. Reset re-skins every child Theme,
 * then places tower1 for num and tower2 for num + 1. Each tower gets a new enemy if its old one
 * was killed. It then gets an easy spot while num and the scores are low, otherwise one of six
 * random zones.
 */
using UnityEngine;

public class StageSet : MonoBehaviour
{
	public GameObject tower1;
	public GameObject tower2;
	public Enemy enemy1;
	public Enemy enemy2;
	public GameObject wall;
	
	public int baseNum;
	
	
	/// <summary>
	/// The zone index tower1 chose last, or -1 when none or the wide default zone was chosen. Both
	/// towers redraw until their pick differs from it; only tower1 updates it.
	/// </summary>
	private int lastSeed;
	
	
	private void Awake () {
		baseNum = 0;
		lastSeed = -1;
	}
	
	public void Reset (int num) {
		
		Theme[] themes = GetComponentsInChildren<Theme>();
		for (int i = 0; i < themes.Length; i++) {
			themes[i].ResetTheme();
		}
		
		baseNum = num;
		Tower1Random(baseNum);
		Tower2Random(baseNum + 1);
	}
	
	
	private void Tower1Random (int num) {
		
		if (enemy1.isKilled) {
			// A killed enemy is replaced by a new instance parented to the tower at a fixed offset
			// above it, and the stored reference now points to that instance.
			enemy1 = Instantiate(CannonHero.Instance.enemyObj).GetComponent<Enemy>();
			enemy1.transform.parent = tower1.transform;
			enemy1.transform.localPosition = new Vector3(0, 8.18f, 0);
		}
				
		enemy1.Reset(num);
		
		// Easy placement needs all three conditions: stage num of 10 or less, a current score
		// under 15 and a stored average under 10.
		if (num <= 10 && CannonHero.Instance.curScore < 15 && OG.Datastore.db.avgScore < 10) {
			tower1.transform.localPosition = new Vector3(Random.Range(-5.4f, -4.9f), Random.Range(-7f, -6f), tower1.transform.localPosition.z);
		}
		else {
			int tmp = -1;
			// Random.Range(0, 1000) % 6 yields 0 to 5. Since 1000 is not a multiple of 6, values 0
			// to 3 each come from 167 of the 1000 draws and 4 and 5 from 166.
			do {
				tmp = Random.Range(0, 1000) % 6;
			}
			while (tmp == lastSeed);
				
			switch (tmp) {
			case 0:
				tower1.transform.localPosition = new Vector3(Random.Range(-7.4f, -7.2f), Random.Range(-6f, -5f), tower1.transform.localPosition.z);
				lastSeed = 0;
				break;
			case 1:
				tower1.transform.localPosition = new Vector3(Random.Range(-4.9f, -4.8f), Random.Range(-7f, -3f), tower1.transform.localPosition.z);
				lastSeed = 1;
				break;
			case 2:
				tower1.transform.localPosition = new Vector3(Random.Range(-5.4f, -4.8f), Random.Range(-7f, -4f), tower1.transform.localPosition.z);
				lastSeed = 2;
				break;
			case 3:
				tower1.transform.localPosition = new Vector3(Random.Range(-4.9f, -4.8f), Random.Range(-3f, -2f), tower1.transform.localPosition.z);
				lastSeed = 3;
				break;
			case 4:
				tower1.transform.localPosition = new Vector3(Random.Range(-4.9f, -4.8f), Random.Range(-8f, -7f), tower1.transform.localPosition.z);
				lastSeed = 4;
				break;
			default:
				// Case 5 spans the whole zone area and resets lastSeed to -1, so the next draw may
				// land on any zone.
				tower1.transform.localPosition = new Vector3(Random.Range(-7.4f, -4.8f), Random.Range(-8f, -4f), tower1.transform.localPosition.z);
				lastSeed = -1;
				break;
			}
		}
	}
	
	private void Tower2Random (int num) {
		if (enemy2.isKilled) {
			enemy2 = Instantiate(CannonHero.Instance.enemyObj).GetComponent<Enemy>();
			enemy2.transform.parent = tower2.transform;
			enemy2.transform.localPosition = new Vector3(0, 8.18f, 0);
		}
		
		enemy2.Reset(num);
		
		// Tower2 has two easy tiers: num of 5 or less with an average under 10, then num of 13 or
		// less with a score under 15 and an average under 20.
		if (num <= 5 && OG.Datastore.db.avgScore < 10) {
			tower2.transform.localPosition = new Vector3(Random.Range(2f, 2.5f), Random.Range(-7f, -6f), tower2.transform.localPosition.z);
		}
		else if (num <= 13 && CannonHero.Instance.curScore < 15 && OG.Datastore.db.avgScore < 20) {
			tower2.transform.localPosition = new Vector3(Random.Range(0.8f, 2.8f), Random.Range(-6f, -3f), tower2.transform.localPosition.z);
		}
		else {
			int tmp = -1;
			do {
				tmp = Random.Range(0, 1000) % 6;
			}
			while (tmp == lastSeed);
				
			switch (tmp) {
			case 0:
				tower2.transform.localPosition = new Vector3(Random.Range(-1f, -0.8f), Random.Range(-8f, -6f), tower2.transform.localPosition.z);
				break;
			case 1:
				tower2.transform.localPosition = new Vector3(Random.Range(1.8f, 2f), Random.Range(-8f, -2f), tower2.transform.localPosition.z);
				break;
			case 2:
				tower2.transform.localPosition = new Vector3(Random.Range(0f, 1f), Random.Range(-8f, -5f), tower2.transform.localPosition.z);
				break;
			case 3:
				tower2.transform.localPosition = new Vector3(Random.Range(2.3f, 2.8f), Random.Range(-3f, -2f), tower2.transform.localPosition.z);
				break;
			case 4:
				tower2.transform.localPosition = new Vector3(Random.Range(2.3f, 2.8f), Random.Range(-8f, -7f), tower2.transform.localPosition.z);
				break;
			default:
				tower2.transform.localPosition = new Vector3(Random.Range(-1f, 2f), Random.Range(-8f, -4f), tower2.transform.localPosition.z);
				break;
			}
		}
	}
}
