using UnityEngine;

public class StartMenu : MonoBehaviour
{

    /// <summary>
    /// Saved-game panel, assigned in the Inspector.
    /// </summary>
    public GameObject saveinfo;

    public StartMenu()
    {
    }

	// Use this for initialization
    void Start()
    {

    }

    
    // Update is called once per frame
    void Update()
    {


    }
}
