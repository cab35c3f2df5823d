/*
 * Moves a unit for its state machine, in five modes: walking to a point, steering along a
 * direction, escaping between random points, chasing an entity, and leaving. Each public entry
 * method sets the mode and its target, then flags the unit as moving. Act moves the unit every
 * fixed step, and Reason handles the timers and chase checks that trigger transitions. Direction
 * mode moves the transform by hand with the NavMeshAgent turned off. The other modes turn the
 * agent on and hand it a destination.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;

public class WalkState : FSMState {
    protected Vector3 mTargetPos;
    protected Vector2 mDirection;
    protected NavMeshAgent mUnitNav;
    protected float mEscapeTime = 0f;
    protected float mEscapeCountTime = 0f;

    private Entity mChaseEntity;
    private List<Vector3> mPoints;

    public WalkState(){ }

    public WalkState(Unit unit):base(unit){
        mUnitNav = unit.GetComponent<NavMeshAgent>();
    }

    public void WalkToPos(Vector3 pos){
        mCurrentState = StateType.Walk;
        mTargetPos = pos;
        mUnit.SetMove(true);
    }

    public override void ChangeDirection(Vector2 direction){
        mCurrentState = StateType.Walk_Direction;
        mDirection = direction.normalized;
        mUnit.SetMove(true);
    }

    public void Escape(float time,List<Vector3> points){
        mEscapeTime = time;
        mCurrentState = StateType.Escape;
        mPoints = points;
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count-1. The list must not be empty.
        mTargetPos = mPoints[Random.Range(0, points.Count)];
        mUnit.SetMove(true);
    }

    public void Chase(Entity chaseEntity){
        mCurrentState = StateType.Chase;
        mChaseEntity = chaseEntity;
        mUnit.SetMove(true);
    }

    public void Leave(Vector3 pos){
        mCurrentState = StateType.Leave;
        mTargetPos = pos;
        mUnit.SetMove(true);
    }

    /// <summary>
    /// Returns true only for an active target: an item with no owner, or a unit that is not dead.
    /// </summary>
    private bool CanChase(){
        if(mChaseEntity == null || !mChaseEntity.gameObject.activeSelf){
            return false;
        }
        if(mChaseEntity is ItemUnit){
            if(((ItemUnit)mChaseEntity).GetOwner() == null){
                return true;
            }
        }else if(mChaseEntity is Unit){
            if(!((Unit)mChaseEntity).IsDead()){
                return true;
            }
        }
        
        return false;
    }

    protected virtual void Move(){
        var position = mUnit.transform.position;
        var speed = mUnit.GetMoveSpeed();
        Quaternion targetRotation;
        switch (mCurrentState){
            case StateType.Walk_Direction:
                {
                    SetNavEnable(false);

                    Vector3 toward = new Vector3(mDirection.x, 0, mDirection.y);
                    targetRotation = Quaternion.LookRotation(toward);
                    // Each step turns by a fraction equal to fixedDeltaTime times the rotation
                    // speed, e.g. 0.02 * 5 turns 10% of the remaining angle.
                    mUnit.transform.rotation = Quaternion.Slerp(mUnit.transform.rotation, targetRotation, Time.fixedDeltaTime * mUnit.GetRotationSpeed());
                    mUnit.transform.position = position + toward * Time.fixedDeltaTime * speed;
                }
                break;
            default:
                {
                    SetNavEnable(true);
                    mUnitNav.speed = speed;
                    mUnitNav.updateRotation = true;
                    mUnitNav.updatePosition = true;
                    if(mCurrentState == StateType.Chase){
                        mTargetPos = mChaseEntity.transform.position;
                    }
                    // The destination's height is flattened to 0.
                    mUnitNav.SetDestination(new Vector3(mTargetPos.x,0,mTargetPos.z));
                    // A unit counts as arrived within twice the stopping distance, e.g. 0.5 gives
                    // 1.0. Chase is left out because Reason ends it using the attack range
                    // instead.
                    if (mCurrentState != StateType.Chase && Vector3.Distance(position, mTargetPos) < mUnitNav.stoppingDistance * 2f){
                        if(mCurrentState == StateType.Escape){
                            // Calling Escape again picks a new random point. It does not reset
                            // mEscapeCountTime, so time spent escaping adds up across points.
                            Escape(mEscapeTime, mPoints);
                        }else{
                            mUnit.GetFSM().Idle();
                        }
                    }
                }
                break;
        }

    }

    public override void Reason(){
        switch(mCurrentState){
            case StateType.Escape:
                {
                    // The timer adds fixedDeltaTime until it reaches the escape time, e.g. 3
                    // seconds at 0.02 takes about 150 steps, and then the unit goes idle.
                    if(mEscapeCountTime < mEscapeTime){
                        mEscapeCountTime += Time.fixedDeltaTime;
                    }else{
                        mUnit.GetFSM().Idle();
                    }
                }
                break;
            case StateType.Chase:
                {
                    if(!CanChase()){
                        mUnit.GetFSM().Idle();
                    }else if(Vector3.Distance(mChaseEntity.transform.position, mUnit.transform.position) < mUnit.GetAttackRange() * 0.7f){
                        if(mChaseEntity is Unit && mUnit.GetFSM().CanAttackUnit((Unit)mChaseEntity)){
                            mUnit.GetFSM().AttackUnit();
                        }
                    }
                }
                break;
        }

    }

    public override void Act(){
        Move();
    }

    /// <summary>
    /// Clears the chase target and escape timers so the next chase or escape starts fresh.
    /// </summary>
    public override void Cancel(){
        SetNavEnable(false);
        mEscapeCountTime = 0f;
        mEscapeTime = 0f;
        mChaseEntity = null;
        mUnit.SetMove(false);
    }

    public void SetNavEnable(bool enable){
        mUnitNav.enabled = enable;
    }

}
