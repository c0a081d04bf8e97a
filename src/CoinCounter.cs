using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin balance kept in Datastore.db.curCoin, shown in this object's Text.
/// </summary>
public class CoinCounter : MonoBehaviour
{
	private Text coinText;

	private void Awake()
	{
		coinText = GetComponent<Text>();
	}

	private void Update()
	{
		coinText.text = OG.Datastore.db.curCoin.ToString();
	}

	public void AddCoin(int coin)
	{
		OG.Datastore.db.curCoin += coin;
	}

	/// <summary>
	/// Takes the coins only when the balance covers them, and tells whether it did.
	/// </summary>
	public bool SubCoin(int coin)
	{
		if (OG.Datastore.db.curCoin < coin)
		{
			return false;
		}
		OG.Datastore.db.curCoin -= coin;
		return true;
	}
}
