using UnityEngine;
using System;

/// <summary>
/// Plain counters for player statistics; the rounded properties bucket raw values into fixed steps.
/// </summary>
public class OGStatsDb {
	private const int UnsetDefaultValue = -999;
	
	/* * * * * * * * *
	 * Properties   *
	 * * * * * * * * */

	// Count total ever characters bought
	public int totalCharactersBuy = 0;
	// Count total ever gold coin spent
	public int totalCoinsSpent = 0;
	// Save last character idx bought
	public int lastCharacterIndexBought = 0;
	// Save last gold coin spent on buying a character
	public int lastCoinSpentOnCharacter = 0;
	
	// highscore
	public int highscore = 0;
	public int numOfNewHighscores = 0;
	// # of retries
	public int numOfRetries = 0;
	// total gold coin ever earned
	public int totalCoinsEarned = 0;
	// total characters ever rewarded
	public int totalCharactersRewarded = 0;
	// How many gold coins user just got
	public int lastCoinsEarned = 0;
	// Save last character index earned
	public int lastCharacterIndexRewarded = 0;
	// Save last character idx used
	public int lastCharacterIndexUsed = 0; 



	/* * * * * * * * *
	 * Generic Fields   *
	 * * * * * * * * */
	
	public long lastCallbackMinute = -1;
	public long lastCallbackSecond = -1;

	// Enemy data
	public int totalEnemyKilled = 0;

	// Score
	private int lastScore = 0;
	/// <summary>
	/// Setting a score also updates the highscore chain; lastHighscore here is separate from the
	/// highscore field.
	/// </summary>
	public int LastScore {
		get {
			return lastScore;
		}
		set {
			lastScore = value;

			// Only a strictly greater score counts; a tie leaves lastIsNewHighscore false and the
			// previous best unchanged.
			if (value > lastHighscore) {
				secondLastHighscore = lastHighscore;
				lastHighscore = value;
				lastIsNewHighscore = true;
			} else {
				lastIsNewHighscore = false;
			}
		}
	}
	public int lastHighscore = 0;
	public int secondLastHighscore = 0;
	public bool lastIsNewHighscore = false;
	public int HighscoreRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(highscore, 5, 10, 20, 30, 40, 50, 100, 200, 500, 1000);
		}
	}
	public int NumOfRetriesRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(numOfRetries, 0, 10, 25, 50, 75, 100, 200, 300, 400, 500, 1000, 5000, 10000);
		}
	}
	public int TotalCoinsEarnedRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(totalCoinsEarned, 0, 10, 25, 50, 75, 100, 200, 300, 400, 500, 1000, 5000, 10000);
		}
	}

	// Timing
	public float accumAppTimeInSeconds = 0; // application run time total
	public int accumAppTimeInMinutes {
		get {
			// Whole minutes, truncated; 119 seconds gives 1.
			return Mathf.FloorToInt(accumAppTimeInSeconds / 60f);
		}
	}
	public int accumAppTimeInMinutesRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(accumAppTimeInMinutes, 0, 1, 3, 5, 10, 20, 30, 60, 120, 300, 600, 1800);
		}
	}
	/// <summary>
	/// Both dates start at today's UTC midnight, with the time part dropped.
	/// </summary>
	public DateTime dateTimeFirstActive = DateTime.UtcNow.Date;
	public DateTime dateTimeLastActive = DateTime.UtcNow.Date;
	public int numOfDaysInstalled = 0;	// vs dateTimeToday - dateTimeGameInstalled
	public int numOfDaysInstalledRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(numOfDaysInstalled, 0, 1, 3, 5, 10, 15, 20, 25, 30, 60, 90, 180);
		}
	}
	public int numOfDaysActive = 0; // user may not launch game daily, so # of days active could be less than # of days installed
	public int numOfDaysActiveRounded {
		get {
			return OGUtil.RoundUpToNearestNumber(numOfDaysActive, 0, 1, 3, 5, 10, 15, 20, 25, 30, 60, 90, 180);
		}
	}
}
