using UnityEngine;

/// <summary>
/// A game that GameMgr builds with Init, then starts with Run and halts with Stop.
/// </summary>
public interface IBaseGame
{
	void Init(int score, int coin, GameObject characterPrefab);
	void Run();
	void Stop();
}

/// <summary>
/// The steps of CannonHero's game loop.
/// </summary>
public enum GameState
{
	NEXT,
	IDLE,
	ONFIRE,
	MOVE,
	DEAD,
	FAIL,
	TRANS
}

public delegate void GameEndCallback(int score, int coin);
public delegate void CoinPickedCallback(int coin);
public delegate void ScoredCallback(int score);
