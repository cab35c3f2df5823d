using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached component whose Start and Update do nothing.
/// </summary>
public class UIMainHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
