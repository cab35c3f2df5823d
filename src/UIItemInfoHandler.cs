/*
 * Shows an item's name and description in two Text fields; Clear blanks both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemInfoHandler : MonoBehaviour
{
    public Text itemname;
    public Text itemdes;
    private ItemData item;

    public void Init(ItemData newdata)
    {

    }

    public void Clear()
    {
        itemname.text = string.Empty;
        itemdes.text = string.Empty;
    }
}
