using UnityEngine;

/// <summary>
/// Marks the role that the camera follows.
/// </summary>
public class RoleController : MonoBehaviour
{
}
