using UnityEngine;

/// <summary>
/// The battle's package panel.
/// </summary>
public class Package : MonoBehaviour
{
}
