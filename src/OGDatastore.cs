using System.IO;
using UnityEngine;

/// <summary>
/// Storage domain: db is the game's save, kept as GameDb.json in the data folder.
/// </summary>
public class OGDatastore : Singleton<OGDatastore>
{
	public GameDb db = new GameDb();

	public bool LogEnabled { get; set; }

	string DbPath
	{
		get { return Path.Combine(Application.persistentDataPath, "GameDb.json"); }
	}

	/// <summary>
	/// Loads the save from disk; without one, db starts empty for GameDb.InitDb to fill.
	/// </summary>
	public void Init()
	{
		db = File.Exists(DbPath) ? JsonUtility.FromJson<GameDb>(File.ReadAllText(DbPath)) : new GameDb();
		if (LogEnabled)
		{
			Debug.Log("OGDatastore Init successful! Db version " + db.dbDsVersion + "\n\n");
		}
	}

	public void SaveDbToDisk()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(DbPath, JsonUtility.ToJson(db, true));
		if (LogEnabled)
		{
			Debug.Log("[ OGDatastore ] Db saved to " + DbPath);
		}
	}

	public void _PrintAllData()
	{
		Debug.Log("[ OGDatastore ] " + JsonUtility.ToJson(db, true));
	}

	/// <summary>
	/// Wipes the save back to a fresh one made by GameDb.InitDb.
	/// </summary>
	public void _DeleteAllData()
	{
		db = new GameDb();
		GameDb.InitDb();
		SaveDbToDisk();
	}
}
