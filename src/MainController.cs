/*
 * Hands the battle HUD its hero. The scene builder fills the hero field.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{
    public Human hero;

    public Human GetHero()
    {
        return hero;
    }
}
