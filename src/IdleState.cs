/*
 * Idle state for a unit: Idle resets pitch and records the state, and Reason, Act and Cancel do
 * nothing.
 */
using UnityEngine;

public class IdleState : FSMState
{
    public IdleState()
    {
    }
    public IdleState(Unit unit) : base(unit)
    {

    }
    public override void Reason()
    {
        switch (mCurrentState)
        {
            case StateType.Idle:
                break;
        }
    }
    public override void Act()
    {

    }
    public void Idle()
    {
        Vector3 angle = mUnit.transform.localEulerAngles;
        // Zeroing x clears pitch tilt but keeps yaw and roll.
        angle.x = 0;
        mUnit.transform.localEulerAngles = angle;
        mCurrentState = StateType.Idle;
    }
    public override void Cancel()
    {

    }
}
