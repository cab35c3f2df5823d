/*
 * A slot in an item grid that can own a spawned item visual, let it be picked up to follow the
 * mouse, and link two slots when a press follows a picked slot. Update keeps the visual's position
 * and CanvasHold flag in step with Picked every frame, and a right click drops the pick. Click
 * behaviour depends on ctype: normal toggles picking and relates grids, while chosen reports
 * GridId through the chosengrid callback. Relating only fires each slot's freshgridlist callback,
 * so any data change is left to the subscribers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public delegate void FreshGridList();
public delegate void ChosenGrid(int index);
public class UIItemGrid : MonoBehaviour, IPointerDownHandler, IPointerExitHandler,
IPointerEnterHandler {
	private int GridId;
	private MainData maindata;
	private UIItemPerformace ItemPerformace;
	private GameObject Uiperformace;
	public GridClickType ctype;
	public GridType gridtype;

	//responding area
	public bool Picked;

	public FreshGridList freshgridlist;
	public ChosenGrid chosengrid;

	void Awake () {
		Uiperformace = Resources.Load ("Preferbs/UI/base_item")as GameObject;
		maindata =  GameObject.FindGameObjectWithTag ("MainData").GetComponent<MainData>();
	}
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

		// This runs first each frame, so Picked is forced back to false whenever the slot has no
		// visual.
		CheckItemPerformacePosition();
        if (Picked && Input.GetKeyDown(KeyCode.Mouse1))
        {
            Picked = false;
        }

	}

	public bool Init(int count){
		this.GridId = count;
        return true;
	}

	public void CheckItemPerformacePosition()
	{
		if (ItemPerformace == null) {
			Picked = false;
			return;	
		}
        if (Picked)
        {
            // The visual follows the mouse in screen coordinates.
            this.ItemPerformace.transform.position = Input.mousePosition;
            if (!ItemPerformace.CanvasHold)
            {
                // CanvasHold is written only when it changes.
                ItemPerformace.CanvasHold = true;
            }
        }
        else
        {
            this.ItemPerformace.transform.position = this.transform.position;
            if (ItemPerformace.CanvasHold)
            {
                ItemPerformace.CanvasHold = false;
            }
        }
	}

	public void CreatPerformace()
	{
		if(ItemPerformace != null)
		{
			DeletePerformace();	
		}
		if (Uiperformace == null) {
			Uiperformace = Resources.Load("Preferbs/UI/base_item")as GameObject;	
		}
		GameObject newperform = GameObject.Instantiate(Uiperformace);
		newperform.transform.SetParent(this.transform);
		newperform.transform.localPosition = Vector3.zero;
		newperform.transform.localScale = new Vector3(1f, 1f, 1f);
		ItemPerformace = newperform.GetComponent<UIItemPerformace>();
	}
	public void CreatPerformace(ItemData newitem)
	{
		if(ItemPerformace != null)
		{
			DeletePerformace();	
		}
        // A null item clears any existing visual and creates none, which leaves the slot empty.
        if (newitem == null)
        {
            return;
        }
        GameObject newperform = GameObject.Instantiate(Uiperformace);
		newperform.transform.SetParent(this.transform);
		newperform.transform.localPosition = Vector3.zero;
		newperform.transform.localScale = new Vector3(1f, 1f, 1f);
		ItemPerformace = newperform.GetComponent<UIItemPerformace>();		
		ItemPerformace.CurItem = newitem;
	}
	public void DeletePerformace()
	{
		if(ItemPerformace != null)
		{
			GameObject.Destroy(this.ItemPerformace.gameObject);
		}
        // Picked is cleared even when there was no visual to destroy.
        Picked = false;
	} 
	public bool GridCondition(ItemData newitem)
    {
        return true;
    }
    public void RelateGrid(UIItemGrid newgrid)
    {

        if (freshgridlist != null)
        {
            freshgridlist();
        }
        if (newgrid.freshgridlist != null)
        {
            newgrid.freshgridlist();
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
		if (this.ItemPerformace != null) {
		}
    }
    public void OnPointerExit(PointerEventData eventData)
    {

		if (this.ItemPerformace != null) {
		}
    }
    public void OnPointerDown(PointerEventData eventData)
	{
		switch (ctype) {
		case GridClickType.normal:
			if (ItemPerformace != null) {
				// A press toggles the pick only when the slot holds a visual.
				this.Picked = !this.Picked;
			}
			if (eventData.lastPress != null) {
				UIItemGrid grid = eventData.lastPress.GetComponent<UIItemGrid> ();
				if (grid != null) {
					// Pressing the same slot twice keeps only the toggle made above.
					if(grid == this)
					{
						return;
					}
					// When the previously pressed slot is picked, both slots' refresh callbacks
					// fire and both picks are cleared.
					if (grid.Picked) {
						RelateGrid (grid);
						this.Picked = false;
						grid.Picked = false;
						return;
					}
				} else {
					// If the last pressed object is not a grid, this slot becomes picked even
					// without a visual. The next Update then clears the pick if there is no
					// visual.
					this.Picked = true;
				}
			}
			break;
		case GridClickType.chosen:
			if (this.chosengrid != null) {
				this.chosengrid (GridId);
			}
			break;
		default:
			break;
		}
       

    }
}
public enum GridClickType
{
	normal = 0,
	chosen = 1,
}
