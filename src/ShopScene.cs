/*
 * Shop screen where the player browses heroes, buys locked ones with coins and picks unlocked
 * ones. OnHeroClicked writes the browsed index straight into the stored heroUsedIdx and the stats,
 * so the hero on display is already the saved choice before any confirm. OnSelectClicked then
 * works on that index. For an unlocked hero it swaps the CannonHero hero instance and returns
 * home. For a locked hero it tries to subtract the price and unlocks it on success. heroPreviews,
 * buttons, heroPrice and heroName are all indexed by the same hero index.
 */
using Rentelor;
using UnityEngine;
using UnityEngine.UI;

public class ShopScene : BaseScene
{
    public GameObject selectButtonGroup;
    public Button selectButton;
    public Text selectText;
    public GameObject priceGroup;
    public GameObject[] heroPreviews;
    public Button[] buttons;

    public override void Open()
    {
        base.Open();

        // Opening shows the hero that is already stored.
        OnHeroClicked(OG.Datastore.db.heroUsedIdx);
    }

    public override void Close()
    {
        base.Close();
    }

    public void OnEndDrag()
    {
        // After a drag, the stored hero's button is selected again.
        buttons[OG.Datastore.db.heroUsedIdx].Select();
    }

    public void OnBackClicked()
    {
        Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.clickSFXAudio,
            "pitch", 1f,
            "volume", 1f);

        Close();
    }

    public void OnSelectClicked()
    {
        if (OG.Datastore.db.heroUnlock[OG.Datastore.db.heroUsedIdx])
        {
            Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.clickSFXAudio,
                "pitch", 1f,
                "volume", 0.8f);

            // The old hero is reset and destroyed, and a new instance is made from GameMgr's
            // prefab list for the chosen index and then reset.
            Singleton<CannonHero>.Instance.hero.Reset();

            Destroy(Singleton<CannonHero>.Instance.hero.gameObject);
            Singleton<CannonHero>.Instance.hero = Instantiate(OG.Root.characterObjList[OG.Datastore.db.heroUsedIdx]).GetComponent<Hero>();

           Singleton<CannonHero>.Instance.hero.Reset();

            // EnterHome closes this screen and reruns GameMgr's Reset, which keeps the index
            // because the hero is unlocked.
            OG.Root.EnterHome();
        }
        else
        {
            // When SubCoin returns false, nothing unlocks and the low-pitched click plays instead.
            if (OG.Root.coinCounter.SubCoin(OGConstant.heroPrice[OG.Datastore.db.heroUsedIdx]))
            {
                Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.subCoinSFXAudio,
                    "pitch", 1f,
                    "volume", 1f);

                OG.Datastore.db.heroUnlock[OG.Datastore.db.heroUsedIdx] = true;

                OG.Stats.db.lastCharacterIndexBought = OG.Datastore.db.heroUsedIdx;
                OG.Stats.db.lastCoinSpentOnCharacter = OGConstant.heroPrice[OG.Datastore.db.heroUsedIdx];
                OG.Stats.db.totalCharactersBuy++;

                // Runs again so the button switches from buy to select for the hero just bought.
                OnHeroClicked(OG.Datastore.db.heroUsedIdx);

                OG.Tech.OGAnalytics_OnCoinSpent(OGConstant.heroPrice[OG.Datastore.db.heroUsedIdx], OGConstant.heroName[OG.Datastore.db.heroUsedIdx]);
                OG.Tech.OGAnalytics_CharShop_AfterBuyingCharacter(OGConstant.heroPrice[OG.Datastore.db.heroUsedIdx], OG.Datastore.db.heroUsedIdx);
                OG.Tech.OGDatastore_ResultScene_AfterScoreSavedToDb();
            }
            else
            {
                Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.clickSFXAudio,
                    "pitch", 0.5f,
                    "volume", 1f);
            }
        }

        // Runs after every branch, including after the return home.
        buttons[OG.Datastore.db.heroUsedIdx].Select();
    }

    public void OnHeroClicked(int idx)
    {
        Singleton<OGAudioMgr>.Instance.playSFX(Singleton<CannonHero>.Instance.clickSFXAudio,
            "pitch", 1f,
            "volume", 1f);

        OG.Datastore.db.heroUsedIdx = idx;
        OG.Stats.db.lastCharacterIndexUsed = idx;

        // An unlocked hero shows the select label, and a locked one shows its price from
        // heroPrice.
        if (OG.Datastore.db.heroUnlock[OG.Datastore.db.heroUsedIdx])
        {
            selectText.gameObject.SetActive(true);
            priceGroup.SetActive(false);
            selectButton.image.sprite = Singleton<CannonHero>.Instance.shopBtnSelect;
        }
        else
        {
            selectText.gameObject.SetActive(false);
            priceGroup.SetActive(true);
            selectButton.image.sprite = Singleton<CannonHero>.Instance.shopBtnBuy;
            priceGroup.GetComponentInChildren<Text>().text = OGConstant.heroPrice[OG.Datastore.db.heroUsedIdx].ToString();
        }

        // All previews are hidden first, so only the chosen hero's preview stays visible.
        for (int i = 0; i < heroPreviews.Length; i++)
        {
            heroPreviews[i].SetActive(false);
        }

        heroPreviews[OG.Datastore.db.heroUsedIdx].SetActive(true);
        buttons[OG.Datastore.db.heroUsedIdx].Select();
    }
}
