/*
 * Shows a map-entry confirmation panel that slides in through the base layout and fills in a
 * description, a coin cost and, in accumulated mode, the current score. On confirm it either
 * spends the stored coins and loads the "Loading1" scene, or opens the shop when coins fall short.
 * Open(bool, int) must run before OnConfirmClick, because it sets the cost and the mode that the
 * confirm step reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartMapLayout : StartBaseLayout
{

    public Text textContent;
    public Text textCoin;
    public Text textScore;
    public Text textTip;
    public Transform scoreTr;
    public StartController startCtrl;

    private bool mIsAccumulated;
    private GameInfo mGameInfo;
    private int mCoin;

    void Awake()
    {
        // base.Awake computes the close position first. Game info is then fetched once and shared
        // by both Open and OnConfirmClick.
        base.Awake();
        mGameInfo = StorageManager.GetInstance().GetGameInfo();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Open(bool isAccumulated, int coin)
    {
        Open();

        this.mIsAccumulated = isAccumulated;
        this.mCoin = coin;
        scoreTr.gameObject.SetActive(isAccumulated);
        string textKey;
        if (isAccumulated)
        {
            // The key uses the map name after its "Map" prefix, so "Map3" gives "UI_Map_3".
            textKey = "UI_Map_" + mGameInfo.currMapName.Substring("Map".Length);
            textTip.gameObject.SetActive(false);
            textScore.text = mGameInfo.currEmScore + "";
        }
        else
        {
            textKey = "UI_Map_6";
            // The kingdom fee is added here, so both the shown cost and the charged cost include
            // it.
            mCoin += GameGlobalConstant.Coin_Kingdom;
            textTip.gameObject.SetActive(true);
        }
        ConfigManager.GetInstance().SetText(textContent, textKey);

        textCoin.text = this.mCoin + "";
    }
    public void OnConfirmClick()
    {
        if (mGameInfo.coin >= mCoin)
        {
            mGameInfo.coin -= mCoin;
            startCtrl.UpdateResource(true);
            StorageManager.GetInstance().SaveResource();
            // The mode is stored in a static so that it outlives the scene change.
            SceneTempVar.isAccumulated = mIsAccumulated;
            SceneManager.LoadScene("Loading1", LoadSceneMode.Single);
        }
        else
        {
            startCtrl.OnShopClick();
        }
    }
}
