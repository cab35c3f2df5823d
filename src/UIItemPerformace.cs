/*
 * The visual for one item in a grid slot. It holds the item data, its image and count label, and a
 * CanvasHold flag that UIItemGrid sets while the item follows the mouse. Start hides the image by
 * setting its alpha to zero and also hides the count label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemPerformace : MonoBehaviour {

    public ItemData CurItem;
    public Image CurImage;
    public Text ItemCount;
    public Image itemcountback;
    public bool CanvasHold=false;
    public Canvas CanvasHandle;


	// Use this for initialization
	void Start () {
        // Alpha 0 keeps the image component enabled while making it invisible.
        CurImage.color = new Color(1f, 1f, 1f, 0f);
		ItemCount.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
    }
    void ShowCount()
	{
		ItemCount.gameObject.SetActive(true);
		itemcountback.gameObject.SetActive(true);
	}
	void CloseCount()
	{
		ItemCount.gameObject.SetActive(false);
		itemcountback.gameObject.SetActive(false);
	}

}

public enum GridType
{
	normal = 0,
	storage = 1,
	performace = 2,
	skill = 3
}
