/*
 * Has no members. The battle scene adds it to the camera and sets SmoothCamera's camShaker field
 * to it.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
}
