using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A creature driven by its FSM, with skills and a weapon in hand.
/// </summary>
public abstract class Unit : Creature
{
    public float maxHP = 100f;
    /// <summary>Bare-hand attack range.</summary>
    public float attackRange = 1.5f;
    public float collectRange = 1.5f;
    public float moveSpeed = 4f;
    public float rotationSpeed = 10f;
    /// <summary>The unit's team.</summary>
    public int playerId;

    /// <summary>The unit's skills, made once each by SkillHandler and ticked every fixed step.</summary>
    internal readonly Dictionary<SkillEnum, Skill> skills = new Dictionary<SkillEnum, Skill>();
    protected Weapon mWeapon;
    private FSM mFSM;
    private Animator mAnimator;

    protected virtual void Awake()
    {
        mHP = maxHP;
        mAnimator = GetComponent<Animator>();
        mFSM = new FSM(this);
    }

    void FixedUpdate()
    {
        if (IsDead())
            return;
        mFSM.Update();
        foreach (Skill skill in skills.Values)
            skill.Update();
    }

    public override void OnDamage(Unit src, float damage, DamageType type)
    {
        base.OnDamage(src, damage, type);
        if (!mFSM.attackUnits.Contains(src))
            mFSM.attackUnits.Add(src);
    }

    public FSM GetFSM() { return mFSM; }
    public bool IsDead() { return mHP <= 0; }
    public float GetHPPercent() { return mHP / maxHP; }
    public float GetCurrentHP() { return mHP; }
    public float GetAttackRange() { return mWeapon != null ? mWeapon.attackRange : attackRange; }
    public float GetCollectRange() { return collectRange; }
    public float GetMoveSpeed() { return moveSpeed; }
    public float GetRotationSpeed() { return rotationSpeed; }
    public Weapon GetWeapon() { return mWeapon; }
    public abstract Skill GetCurrentAttackSkill();
    public Animator GetAnimator() { return mAnimator; }

    public void SetMove(bool move)
    {
        RunAnimation(move ? "Run" : "Idle", 0.1f);
    }

    /// <summary>Cross-fades to the state unless it already plays.</summary>
    public void RunAnimation(string name, float fade)
    {
        if (!mAnimator.GetCurrentAnimatorStateInfo(0).IsName(name))
            mAnimator.CrossFade(name, fade);
    }

    /// <summary>Starts the state again even when it already plays.</summary>
    public void ForceRunAnimation(string name, float fade)
    {
        mAnimator.CrossFade(name, fade);
    }

    /// <summary>Animation events reach the FSM's current state.</summary>
    public void OnEventTrigger(string actionName)
    {
        mFSM.OnEventTrigger(actionName);
    }
}
