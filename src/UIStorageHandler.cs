/*
 * Holds a storage item list and a 30-slot grid array, and looks up the MainData component by tag
 * on wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStorageHandler : MonoBehaviour {

	private MainData maindata;
	public ItemData[] itemlist;
	public UIItemGrid[] grids = new UIItemGrid[30];
	// Use this for initialization
	void Awake () {
		maindata =  GameObject.FindGameObjectWithTag ("MainData").GetComponent<MainData>();
	
	}
	
	void Start () {
		
	}
	void Update () {

    }
}
