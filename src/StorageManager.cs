/*
 * Keeps one GameInfo per process, loaded from PlayerPrefs on first use and written back by
 * SaveResource. After the first read, changes in PlayerPrefs are not picked up again.
 */
using UnityEngine;

/// <summary>
/// The saved game, kept in PlayerPrefs.
/// </summary>
public class StorageManager
{
    private static StorageManager mInstance;
    private GameInfo mGameInfo;

    public static StorageManager GetInstance()
    {
        if (mInstance == null)
            mInstance = new StorageManager();
        return mInstance;
    }

    /// <summary>Read once; a new GameInfo where nothing is saved.</summary>
    public GameInfo GetGameInfo()
    {
        if (mGameInfo == null)
        {
            mGameInfo = new GameInfo();
            // The coin key decides for both values. Crystal is read along with it, so a save
            // without crystal reads GetInt's default.
            if (PlayerPrefs.HasKey("coin"))
            {
                mGameInfo.coin = PlayerPrefs.GetInt("coin");
                mGameInfo.crystal = PlayerPrefs.GetInt("crystal");
            }
        }
        return mGameInfo;
    }

    public void SaveResource()
    {
        PlayerPrefs.SetInt("coin", GetGameInfo().coin);
        PlayerPrefs.SetInt("crystal", GetGameInfo().crystal);
    }
}
