/*
 * Remembers the object's starting world position in Awake. OriPos returns the object there, and
 * MousePose moves it to the mouse's screen position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILocation : MonoBehaviour {
	private Vector3 oripos;
	// Use this for initialization
	void Awake () {
		oripos = transform.position;
	}
	
	void Start () {
		
	}
	void Update () {

	}
	public void OriPos()
	{
		transform.position = oripos;
	}
	public void MousePose()
	{
		transform.position = Input.mousePosition;
	}
}
