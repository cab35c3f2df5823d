/*
 * Builds a display record for one skill at a given level and binds it to a row of UI.
 * StartSkillData works out the next upgrade's coin and crystal cost and whether the stored
 * currencies cover it. StartSkillHandler.Init then shows the name, description, level label and
 * costs, and enables the upgrade button to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartSkillHandler : MonoBehaviour
{
    public Text sName;
    public Text sLevel;
    public Text sDes;
    public Text coin;
    public Text crystal;
    public GameObject coinObj;
    public GameObject cryObj;
    public Button sButton;

    public void Init(StartSkillData skill) {
        ConfigManager.GetInstance().SetText(sName, skill.id);
        ConfigManager.GetInstance().SetText(sDes, skill.desid);
        if (skill.full == true)
        {
            sLevel.text = "Lv Max";
        }
        else
        {
            // The label shows the level being upgraded to, so level 2 displays "Lv 3".
            sLevel.text = "Lv " + (skill.level + 1).ToString();
        }
        // A cost row hides when its cost is zero, so a coin-only upgrade shows no crystal row.
        if (skill.coin > 0)
        {
            coin.text = skill.coin.ToString();
            coinObj.SetActive(true);
        }
        else
        {
            coinObj.SetActive(false);
        }
        if (skill.crystal > 0)
        {
            crystal.text = skill.crystal.ToString();
            cryObj.SetActive(true);
        }
        else
        {
            cryObj.SetActive(false);
        }
        sButton.interactable = skill.canUp;
    }
}

public class StartSkillData
{
    public string id;
    public string desid;
    public int level;
    public int coin;
    public int crystal;
    public bool canUp;
    public bool full;

    public StartSkillData(Skill skill, int level) {
        id = skill.id;
        desid = skill.describe;
        this.level = level;
        // With maxLevel 5, level 5 counts as full: both costs become 0 and the upgrade is
        // disabled.
        full = level >= skill.maxLevel;
        if (!full)
        {
            // Costs are read at the current level, so the arrays hold maxLevel entries.
            coin = skill.coin[level];
            crystal = skill.crystal[level];
            // Both currencies must cover their cost. A zero cost always passes its side of the
            // check.
            this.canUp = StorageManager.GetInstance().GetGameInfo().coin >= this.coin 
                && StorageManager.GetInstance().GetGameInfo().crystal >= this.crystal;
        }
        else {
            this.coin = 0;
            this.crystal = 0;
            this.canUp = false;
        }
    }

}
