using UnityEngine;

/// <summary>
/// The battle's result panel.
/// </summary>
public class ResultHandler : MonoBehaviour
{
}
