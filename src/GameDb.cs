/*
 * Holds the saved player data (coins, best and average score, sound settings, chosen and unlocked
 * heroes, theme) and brings it to the schema version in OGConstant.OGDatastoreAppDsVersion. InitDb
 * fills in defaults only when dbDsVersion is zero or below, and it stamps the current version, so
 * a PatchDb call after it has nothing to do. PatchDb steps an older store forward one version at a
 * time. Both work on the shared Datastore.db instance.
 */
using UnityEngine;
using static OG;

public class GameDb
{
    /// <summary>
    /// Schema version of the stored data. PatchDb compares it with OGDatastoreAppDsVersion, and
    /// zero or below means no data has been set up yet.
    /// </summary>
    public int dbDsVersion;

    public int curCoin;

    public int bestScore;

    public bool isSoundOff;

    public bool isMusicOff;


    public int heroUsedIdx;

    /// <summary>
    /// One flag per entry of OGConstant.heroName, by index. Both setup paths unlock index 0.
    /// </summary>
    public bool[] heroUnlock;

    public int avgScore;

    public int themeID;

    public bool hasNewCharacter;

    public int showRateusCounter;

    public static void InitDb()
    {
        if (Datastore.db.dbDsVersion <= 0)
        {
            // Unlock list
            Datastore.db.heroUnlock = new bool[OGConstant.heroName.Length];
            for (int i = 1; i < Datastore.db.heroUnlock.Length; i++)
                Datastore.db.heroUnlock[i] = false;
            Datastore.db.heroUnlock[0] = true;

            // Last choice of character
            Datastore.db.heroUsedIdx = 0;

            // Initial money
            Datastore.db.curCoin = OGConstant.initialCoin;

            // Turn on sounds
            Datastore.db.isSoundOff = false;
            Datastore.db.isMusicOff = false;

            // Average score
            Datastore.db.avgScore = 0;

            // Theme
            Datastore.db.themeID = 5;

            // Has new character
            Datastore.db.hasNewCharacter = true;

            // Version
            Datastore.db.dbDsVersion = OGConstant.OGDatastoreAppDsVersion;
        }
    }

    public static void PatchDb()
    {
        // Each pass applies one step and then bumps the version, so a store at 0 runs case 0, then
        // case 1, and stops at 2.
        while (Datastore.db.dbDsVersion < OGConstant.OGDatastoreAppDsVersion)
        {
            switch (Datastore.db.dbDsVersion)
            {
                case 0:
                    {
                        // Unlock list
                        Datastore.db.heroUnlock = new bool[OGConstant.heroName.Length];
                        for (int i = 0; i < Datastore.db.heroUnlock.Length; i++)
                            Datastore.db.heroUnlock[i] = false;
                        Datastore.db.heroUnlock[0] = true;

                        // Last choice of character
                        Datastore.db.heroUsedIdx = 0;

                        // Initial money
                        Datastore.db.curCoin = OGConstant.initialCoin;

                        // Turn on sounds
                        Datastore.db.isSoundOff = false;
                        Datastore.db.isMusicOff = false;
                    }
                    break;

                case 1:
                    {
                        // Unlock list
                        bool[] b = new bool[OGConstant.heroName.Length];
                        for (int i = 0; i < b.Length; i++)
                            b[i] = false;
                        // Copies the old flags into the longer array so heroes unlocked earlier
                        // keep their state. New slots stay locked.
                        for (int i = 0; i < Datastore.db.heroUnlock.Length; i++)
                            b[i] = Datastore.db.heroUnlock[i];
                        Datastore.db.heroUnlock = b;

                        // Average score
                        Datastore.db.avgScore = Datastore.db.bestScore / 2;

                        // Theme
                        Datastore.db.themeID = 5;

                        // Has new character
                        Datastore.db.hasNewCharacter = true;
                    }
                    break;

                // Any version not handled above, such as a negative one, jumps straight to current
                // without migrating data.
                default:
                    // Already stamped current, so the step below is skipped.
                    Datastore.db.dbDsVersion = OGConstant.OGDatastoreAppDsVersion;
                    continue;
            }

            Datastore.db.dbDsVersion += 1;
        }
    }
}
