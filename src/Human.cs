using UnityEngine;

/// <summary>
/// A unit with two weapon slots: one in hand and one stowed.
/// </summary>
public class Human : Unit
{
    public Skill skillRoll;
    public Skill skillChangeWeapon;
    private Weapon mPreWeapon;

    protected override void Awake()
    {
        base.Awake();
        skillRoll = SkillHandler.GetSkillByEnum(SkillEnum.SkillRoll, this);
        skillChangeWeapon = SkillHandler.GetSkillByEnum(SkillEnum.SkillChangeWeapon, this);
    }

    public bool IsEmptyWeapon() { return mWeapon == null; }
    /// <summary>True when a stowed weapon can be changed to.</summary>
    public bool HasWeapon() { return mPreWeapon != null; }
    public Weapon GetPreWeapon() { return mPreWeapon; }
    public bool CanCollectWeapon() { return mPreWeapon == null || mWeapon == null; }
    public bool CanCollectWeapon(Weapon weapon) { return CanCollectWeapon() || weapon.name == mWeapon.name; }
    /// <summary>The stowed weapon's range; bare hands when nothing is stowed.</summary>
    public float GetPreAttackRange() { return mPreWeapon != null ? mPreWeapon.attackRange : attackRange; }

    public override Skill GetCurrentAttackSkill()
    {
        return SkillHandler.GetSkillByEnum(mWeapon != null ? mWeapon.skill : SkillEnum.AttackEmpty, this);
    }

    /// <summary>Brings the stowed weapon to hand and stows the one in hand.</summary>
    public void ChangeWeapon()
    {
        Weapon weapon = mWeapon;
        mWeapon = mPreWeapon;
        mPreWeapon = weapon;
    }

    public void GetItem(ItemUnit item)
    {
        if (item is Weapon)
        {
            // The stowed slot fills first, then the hand; a full pair only takes a weapon of the
            // in-hand one's name, which replaces it.
            var weapon = (Weapon)item;
            if (mPreWeapon == null)
                mPreWeapon = weapon;
            else if (mWeapon == null)
                mWeapon = weapon;
            else if (mWeapon.name == weapon.name)
            {
                Destroy(mWeapon.gameObject);
                mWeapon = weapon;
            }
            else
                return;
            weapon.SetOwner(this);
        }
        else if (item is ConsumeUnit)
        {
            mHP = Mathf.Min(maxHP, mHP + ((ConsumeUnit)item).value);
            item.SetOwner(this);
            Destroy(item.gameObject);
        }
        else if (item is BoxUnit)
        {
            var items = ((BoxUnit)item).GetItem();
            foreach (ItemUnit inside in items.ToArray())
                GetItem(inside);
            items.Clear();
        }
    }
}
