/*
 * Rebuilds one text block on every physics step, listing the stored average score and the OG.Stats
 * counters, each on its own line after a leading newline.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatDB : MonoBehaviour
{
	public Text stat;
	
	private void FixedUpdate ()
	{
		// Cleared first so the += below replaces the text instead of growing it on every step.
		stat.text = string.Empty;
		stat.text +=   "\navgScore: " 			+ OG.Datastore.db.avgScore
					 + "\nhighscore: " 			+ OG.Stats.db.highscore
					 + "\nlastHighscore: " 		+ OG.Stats.db.lastHighscore
					 + "\nnumOfNewHighscores: " 	+ OG.Stats.db.numOfNewHighscores
					 + "\nnumOfRetries: " 		+ OG.Stats.db.numOfRetries
					 + "\ntotalCoinsEarned: " 	+ OG.Stats.db.totalCoinsEarned
					 + "\ntotalCoinsSpent: " 	+ OG.Stats.db.totalCoinsSpent
					 + "\ntotalEnemyKilled: " 	+ OG.Stats.db.totalEnemyKilled
					 + "\nlastCoinsEarned: "		+ OG.Stats.db.lastCoinsEarned
					 + "\nlastCharacterIndexUsed: "		+ OG.Stats.db.lastCharacterIndexUsed
					 + "\nlastCharacterIndexPurchased: "	+ OG.Stats.db.lastCharacterIndexBought
					 ;
	}
}
