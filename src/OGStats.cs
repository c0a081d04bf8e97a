/*
 * Counts the app's running time in a saved stats db. Init reloads OGStats.json when it exists and
 * restarts the single Tick loop. Each pass waits a second, adds one second, raises the second or
 * minute callback when the value differs from the one last reported, and rewrites the file.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Stats domain: db is kept as OGStats.json in the data folder, and a tick counts the app's time,
/// raising onEverySecondDelegate each second and onEveryMinuteDelegate each new minute.
/// </summary>
public class OGStats : Singleton<OGStats>
{
	public OGStatsDb db = new OGStatsDb();

	public System.Action<int> onEverySecondDelegate;
	public System.Action<int> onEveryMinuteDelegate;

	public bool LogEnabled { get; set; }

	public int AppTimeInSeconds
	{
		get { return (int)db.accumAppTimeInSeconds; }
	}

	string DbPath
	{
		get { return Path.Combine(Application.persistentDataPath, "OGStats.json"); }
	}

	public void Init()
	{
		if (File.Exists(DbPath))
		{
			db = JsonUtility.FromJson<OGStatsDb>(File.ReadAllText(DbPath));
		}
		// Stops any earlier Tick, so calling Init twice never counts two seconds per real second.
		StopAllCoroutines();
		StartCoroutine(Tick());
		if (LogEnabled)
		{
			Debug.Log("OGStats Init successful! App time " + AppTimeInSeconds + " s\n\n");
		}
	}

	IEnumerator Tick()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			db.accumAppTimeInSeconds += 1;
			if (AppTimeInSeconds != db.lastCallbackSecond)
			{
				// The last reported second and minute live in db, so they are saved and reloaded
				// along with the totals.
				db.lastCallbackSecond = AppTimeInSeconds;
				if (onEverySecondDelegate != null) onEverySecondDelegate(AppTimeInSeconds);
			}
			if (db.accumAppTimeInMinutes != db.lastCallbackMinute)
			{
				db.lastCallbackMinute = db.accumAppTimeInMinutes;
				if (onEveryMinuteDelegate != null) onEveryMinuteDelegate(db.accumAppTimeInMinutes);
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			// Compact JSON, unlike the indented form PrintStats logs.
			File.WriteAllText(DbPath, JsonUtility.ToJson(db));
		}
	}

	public void PrintStats()
	{
		Debug.Log(string.Format("[ OGStats ] {0}\nHighscoreRounded: {1}\nNumOfRetriesRounded: {2}\nTotalCoinsEarnedRounded: {3}\naccumAppTimeInMinutesRounded: {4}",
			JsonUtility.ToJson(db, true), db.HighscoreRounded, db.NumOfRetriesRounded, db.TotalCoinsEarnedRounded, db.accumAppTimeInMinutesRounded));
	}
}
