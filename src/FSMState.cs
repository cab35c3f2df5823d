using UnityEngine;

public abstract class FSMState
{
    protected Unit mUnit;
    /// <summary>What the state is doing now; the FSM reports it.</summary>
    protected internal StateType mCurrentState;

    public FSMState()
    {
    }
    public FSMState(Unit unit)
    {
        mUnit = unit;
    }
    /// <summary>Checks whether the state ends, each fixed step.</summary>
    public abstract void Reason();
    public abstract void Act();
    /// <summary>Runs when the FSM leaves the state.</summary>
    public abstract void Cancel();
    public virtual void ChangeDirection(Vector2 direction)
    {
    }
    public virtual void OnEventTrigger(string actionName)
    {
    }
}
