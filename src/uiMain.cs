/*
 * An in-battle HUD. It hides the package panel on start, counts down each kill message and
 * destroys it when its time runs out, and every frame shows how many units are not dead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class uiMain : MonoBehaviour
{
    public Package package;
    private Human mhero;
    public MainController mainCtl;

    public WeaponUIHandler[] weapons;

    public ResultHandler results;

    public Text lastCount;
    Transform infoRoot;
    public Transform bloodRoot;
    public GameObject bloodSlot;
    public GameObject jumpNumber;
    public Transform jumpRoot;
    GameObject infoSlot;
    List<KillInfo> killInfos = new List<KillInfo>();

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        if (mhero == null)
        {
            // The hero is fetched from the controller only if it was not already set.
            mhero = mainCtl.GetHero();
        }
        package.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < killInfos.Count; i++)
        {
            // Each entry's count is its remaining display time in seconds.
            killInfos[i].count -= Time.deltaTime;
            if (killInfos[i].count <= 0f)
            {
                Destroy(killInfos[i].obj);
                killInfos.Remove(killInfos[i]);
                // Removing an entry shifts the later ones down, so i steps back to avoid skipping
                // the next entry.
                i--;
            }
        }
        FreshCount();

        
    }

    void FreshCount()
    {
        // Shows how many units are still alive in the battle.
        int count = 0;
        // All Unit objects in the scene are scanned again each frame, and the count restarts from
        // zero each time.
        foreach (Unit unit in FindObjectsOfType<Unit>())
            if (!unit.IsDead())
                count++;
        lastCount.text = count.ToString();
    }


    public void SendKillInfo(string name1, string name2)
    {

    }
}
