/*
 * Holds a unit's four states and switches between them. Each movement, hit, collect or spell
 * command first cancels the current state through Change, then starts the chosen state with its
 * arguments. While the unit lives, Unit.FixedUpdate calls Update each fixed step. Update gathers
 * the scene's other creatures and its items into the FSM's lists, then lets the current state
 * Reason and Act. Skills read the creature list through GetEntitys and filter it with
 * CanAttackUnit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit's state machine. It holds one of each state; a change cancels the current state, then
/// enters the new one.
/// </summary>
public class FSM
{
    public enum ListType
    {
        Creature,
        ItemUnit,
    }

    /// <summary>Everyone who has hurt the unit.</summary>
    public List<Unit> attackUnits = new List<Unit>();

    private Unit mUnit;
    private IdleState mIdleState;
    private WalkState mWalkState;
    private StopState mStopState;
    private SpellState mSpellState;
    private FSMState mCurrentState;
    private List<Entity> mCreatures = new List<Entity>();
    private List<Entity> mItemUnits = new List<Entity>();

    public FSM(Unit unit)
    {
        mUnit = unit;
        mIdleState = new IdleState(unit);
        mWalkState = new WalkState(unit);
        mStopState = new StopState(unit);
        mSpellState = new SpellState(unit);
    }

    /// <summary>One fixed step: new entities join the lists, then the current state reasons and acts.</summary>
    public void Update()
    {
        // Scans the scene on every step. Contains keeps duplicates out, and the unit itself is
        // skipped. The lists only grow here.
        foreach (Creature creature in Object.FindObjectsOfType<Creature>())
            if (creature != mUnit && !mCreatures.Contains(creature))
                mCreatures.Add(creature);
        // Items join whatever their owner, so a taken weapon stays listed while it exists.
        foreach (ItemUnit item in Object.FindObjectsOfType<ItemUnit>())
            if (!mItemUnits.Contains(item))
                mItemUnits.Add(item);
        // With no current state, the lists still fill but nothing reasons or acts. The state type
        // then reads None.
        if (mCurrentState == null)
            return;
        mCurrentState.Reason();
        mCurrentState.Act();
    }

    /// <summary>The FSM's own lists; destroyed entries stay as null until a reader removes them.</summary>
    public List<Entity> GetEntitys(ListType type)
    {
        return type == ListType.Creature ? mCreatures : mItemUnits;
    }

    /// <summary>
    /// Cancel runs on the outgoing state even when it is the incoming one. For example, two
    /// WalkToPos calls in a row cancel the first walk before the second starts.
    /// </summary>
    private void Change(FSMState state)
    {
        if (mCurrentState != null)
            mCurrentState.Cancel();
        mCurrentState = state;
    }

    public StateType getStateType()
    {
        return mCurrentState == null ? StateType.None : mCurrentState.mCurrentState;
    }

    /// <summary>The AI leaves the unit alone while it casts or is stopped.</summary>
    public bool IsIgnore()
    {
        // Spell is matched by type but the stop state by object, so the stop state counts whatever
        // type it reports.
        return getStateType() == StateType.Spell || mCurrentState == mStopState;
    }

    public bool CanAttackUnit(Unit unit)
    {
        // Null, dead and same-team units all fail. Skill.Spell passes entities cast with "as
        // Unit", so creatures that are not units arrive as null and are dropped.
        return unit != null && !unit.IsDead() && unit.playerId != mUnit.playerId;
    }

    public void Idle()
    {
        Change(mIdleState);
        mIdleState.Idle();
    }

    public void WalkToPos(Vector3 pos)
    {
        Change(mWalkState);
        mWalkState.WalkToPos(pos);
    }

    public void ChangeDirection(Vector2 direction)
    {
        Change(mWalkState);
        mWalkState.ChangeDirection(direction);
    }

    public void Escape(float time, List<Vector3> points)
    {
        Change(mWalkState);
        mWalkState.Escape(time, points);
    }

    public void Chase(Entity entity)
    {
        Change(mWalkState);
        mWalkState.Chase(entity);
    }

    public void Leave(Vector3 pos)
    {
        Change(mWalkState);
        mWalkState.Leave(pos);
    }

    public void FlyByHit(Entity src, float multiple, bool isY = false)
    {
        // Hits, pushes and collecting share the one stop state. A new hit therefore cancels a
        // collect in progress.
        Change(mStopState);
        mStopState.FlyByHit(src, multiple, isY);
    }

    public void Push(Entity src, float multiple)
    {
        Change(mStopState);
        mStopState.Push(src, multiple);
    }

    public void Collect(ItemUnit item)
    {
        Change(mStopState);
        mStopState.Collect(item);
    }

    public void Spell(Skill skill, Vector3 vec3 = default(Vector3))
    {
        Change(mSpellState);
        mSpellState.Spell(skill, vec3);
    }

    public void AttackUnit()
    {
        // The skill follows whatever weapon is in hand at call time. The zero vector is the same
        // as Spell's default.
        Spell(mUnit.GetCurrentAttackSkill(), new Vector3());
    }

    public void Hurt()
    {
        // Plays the hurt animation without changing state, so the current state keeps running.
        mUnit.ForceRunAnimation("Hurt", 0.05f);
    }

    public void OnEventTrigger(string actionName)
    {
        if (mCurrentState != null)
            mCurrentState.OnEventTrigger(actionName);
    }
}
