using UnityEngine;

/// <summary>
/// Holds animator and effect references; Start and Update do nothing.
/// </summary>
public class TestRoleControl : MonoBehaviour
{
    public Animator anim;
    public GameObject Effect;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
