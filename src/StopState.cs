/*
 * Handles states where an outside effect controls a unit: knock-ups, pushes and item pickup.
 * FlyByHit and Push apply a Rigidbody force scaled by multiple and start a timer that Reason
 * lowers each frame until the unit returns to idle. Collect either tries to pick a consumable up
 * at once or plays an animation whose "Collect" event does it; Cancel resets animator speed and
 * drops the item.
 */
using UnityEngine;

public class StopState : FSMState
{
    private ItemUnit mItem;
    private float mFlyByHitTime;
    private float mPushTime;
    public StopState()
    {
       
    }
    public StopState(Unit unit) : base(unit)
    {

    }
    public override void Reason()
    {
        switch (mCurrentState)
        {
            case StateType.FlyByHit:
                if (mFlyByHitTime <= 0)
                {
                    mUnit.GetFSM().Idle();
                }else
                {
                    mFlyByHitTime -= Time.deltaTime;
                }
                break;
            case StateType.Push:
                if (mPushTime <= 0)
                {
                    mUnit.GetFSM().Idle();
                }
                else
                {
                    mPushTime -= Time.deltaTime;
                }
                break;
        }
    }
    public override void Act()
    {

    }
    public void FlyByHit(Entity src, float multiple, bool isY = false)
    {
        mCurrentState = StateType.FlyByHit;
        // Example: multiple 2 gives 2.4 seconds airborne, and the force and animation speed scale
        // with it too.
        mFlyByHitTime = 1.2f * multiple;
        var direction = mUnit.transform.position - src.transform.position;
        direction = direction.normalized;
        if (isY)
        {
            // Vertical launch: horizontal motion is removed and a fixed upward component replaces
            // it, so direction is not unit length.
            direction.x = 0;
            direction.z = 0;
            direction.y = 1.8f;
            mUnit.GetFSM().Hurt();
            mUnit.GetAnimator().speed = 0.4f / multiple;
        }
        else
        {
            direction.x /= 2.0f;
            direction.z /= 2.0f;
            direction.y = 1.5f;
            mUnit.RunAnimation("Hurt_Big", 0.05f);
            mUnit.GetAnimator().speed = 0.9f / multiple;
        }
        // With multiple 1 and isY, the force is (0, 432, 0).
        mUnit.GetComponent<Rigidbody>().AddForce(direction * 240f * multiple);
    }
    public void Push(Entity src, float multiple)
    {
        mUnit.GetFSM().Hurt();
        mCurrentState = StateType.Push;
        mPushTime = 0.5f * multiple;
        var direction = mUnit.transform.position - src.transform.position;
        direction = direction.normalized;
        // y is zeroed after normalizing, so the push stays horizontal.
        direction.y = 0;
        mUnit.GetAnimator().speed = 1f / multiple;
        mUnit.GetComponent<Rigidbody>().AddForce(direction * 300f * multiple);
    }
    public void Collect(ItemUnit item)
    {
        mCurrentState = StateType.Collect;
        mItem = item;
        if (mItem is ConsumeUnit)
        {
            OnEventTrigger("Collect");
        }
        else
        {
            mUnit.ForceRunAnimation("Collect", 0.05f);
        }
    }
    public override void Cancel()
    {
        mUnit.GetAnimator().speed = 1f;
        mItem = null;
    }
    public override void OnEventTrigger(string actionName)
    {
        // Pickup needs an unowned item within 110% of the collect range, and the unit cast to
        // Human.
        if (actionName == "Collect" && mItem != null && mItem.GetOwner() == null && Vector3.Distance(mUnit.transform.position, mItem.transform.position) < mUnit.GetCollectRange() * 1.1f)
        {
            ((Human)mUnit).GetItem(mItem);
            mItem = null;
        }
        if (mCurrentState == StateType.Collect)
        {
            mUnit.GetFSM().Idle();
        }
    }
}
