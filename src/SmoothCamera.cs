/*
 * The camera follows a RoleController from a fixed offset. Each physics step it eases toward the
 * role's position plus poseCurrent, using SmoothDamp with smoothCurrent as the smoothing time. If
 * role becomes null, it keeps easing toward the last target.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{
    public RoleController role;
    public Camera mainCam;
    public CameraShaker camShaker;

    public float smoothCurrent = 0.2f;
    public float smoothDefault = 0.2f;

    public Vector3 poseCurrent = new Vector3(0, 9.5f, -9.5f);
    public Vector3 poseDefault = new Vector3(0, 9.5f, -9.5f);

    /// <summary>
    /// SmoothDamp updates this by ref and carries it between steps.
    /// </summary>
    private Vector3 mVelocity = Vector3.zero;
    private Vector3 mTargetPos;

    void Awake()
    {
        InitPlayer(role);
    }

    void FixedUpdate()
    {
        if (role != null)
        {
            mTargetPos = poseCurrent + role.transform.position;
        }

        transform.position = Vector3.SmoothDamp(transform.position, mTargetPos, ref mVelocity, smoothCurrent);
    }

    /// <summary>
    /// The target is set at once, so the next step already heads for the new role.
    /// </summary>
    public void InitPlayer(RoleController newrole)
    {
        role = newrole;
        if (role != null)
        {
            mTargetPos = poseCurrent + role.transform.position;
        }
    }

    public Vector3 GetWorldToScreenPos(Vector3 newpos)
    {
        return mainCam.WorldToScreenPoint(newpos);
    }

    public void BladeShake()
    {
    }

    public void ShakeCamera(float power)
    {
    }
}
