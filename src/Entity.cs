using UnityEngine;

/// <summary>
/// The base of everything on the battlefield: creatures and items.
/// </summary>
public class Entity : MonoBehaviour
{
}
