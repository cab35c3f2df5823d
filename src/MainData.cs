using UnityEngine;

/// <summary>
/// On the object tagged "MainData".
/// </summary>
public class MainData : MonoBehaviour
{
}
