/*
 * A weapon slot that starts locked with empty text. Init(item) unlocks it for a non-null item and
 * falls back to the locked state for null.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponUIHandler : MonoBehaviour
{

    public Text text;
    public Image lockUI;

    void Awake() {
        Init();
    }
    public void Init()
    {
        text.text = string.Empty;
        lockUI.gameObject.SetActive(true);
    }

    public void Init(ItemListData item)
    {
        if (item == null) {
            Init();
            return;
        }
        lockUI.gameObject.SetActive(false);
    }
}
