/*
 * Drives a Unit's behaviour through its FSM on every FixedUpdate while the unit is alive. Start
 * caches the Unit and the BaseMapController on "GameLayer", and picks the enemy container from
 * playerId. OnUpdate handles the Chase and Escape states, and on a randomized timer re-decides for
 * the Idle and Walk states. Outside Attack it scans nearby item and creature lists through
 * CheckEntity. mTargetUnit is the working target, and the public targetUnit is what it is reset to
 * whenever the working target is lost or too far away.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitAI : MonoBehaviour
{
	public bool autoPickUp = true;
	public bool autoAttack = true;
	public bool autoPatrol = true;
	float mCheckTime = 0f;
	float mNewCheckTime = 0f;
	protected Unit mUnit;
	protected bool mIsEscape = false;
	protected Unit mTargetUnit;
	protected BaseMapController mMapCtl;
	public Unit targetUnit;
	Transform mEnemyTr = null;

	protected void Start()
	{
		mUnit = GetComponent<Unit>();

		var gameLayer = GameObject.Find("GameLayer").transform;
		mMapCtl = gameLayer.GetComponent<BaseMapController>();
		mNewCheckTime = Utils.getRandom();
		if (!autoPickUp)
			transform.gameObject.layer = LayerMask.NameToLayer("Item");

		// For any playerId other than 0 or 1, mEnemyTr stays null.
		switch (mUnit.playerId)
		{
			case 0:
				mEnemyTr = gameLayer.FindChild("PlayerRoles");
				break;
			case 1:
				mEnemyTr = gameLayer.FindChild("EnemyRoles");
				break;
		}

		if (autoPatrol)
			OnIdle();
	}

	void FixedUpdate()
	{
		if (!mUnit.IsDead())
			OnUpdate();
	}

	protected virtual void OnUpdate()
	{
		if (mUnit.GetFSM().IsIgnore())
			return;

		if (autoPatrol)
		{
			// Chase and Escape return before the decision timer and the creature scan. Escape also
			// re-evaluates health each tick through CheckLife.
			switch (mUnit.GetFSM().getStateType())
			{
				case StateType.Chase:
					if (autoPickUp)
						CheckEntity(FSM.ListType.ItemUnit);
					return;
				case StateType.Escape:
					CheckLife();
					if (autoPickUp)
						CheckEntity(FSM.ListType.ItemUnit);
					return;
			}
			// Time accumulates until it reaches mNewCheckTime, then the next delay becomes half a
			// random value: for example, 0.8 gives a new decision 0.4 seconds later.
			if (mCheckTime < mNewCheckTime)
				mCheckTime += Time.deltaTime;
			else
			{
				mNewCheckTime = Utils.getRandom() / 2;
				mCheckTime = 0;
				switch (mUnit.GetFSM().getStateType())
				{
					case StateType.None:
					case StateType.Idle:
						OnIdle();
						break;
					case StateType.Walk:
						CheckWeapon();
						if (mTargetUnit != null && mUnit.GetFSM().CanAttackUnit(mTargetUnit))
						{
                            // 如果已经离的比较远, 那么尝试寻找最近的敌人
							if (Vector3.Distance(mTargetUnit.transform.position, mUnit.transform.position) > 10f)
							{
								mTargetUnit = targetUnit;
							}

							if (mTargetUnit != null)
							{
								var toPos = GetNearPos();

                                // 加速走
								mNewCheckTime = 0.04f;
								mUnit.GetFSM().WalkToPos(toPos);
							}
						}
						else
						{
							mTargetUnit = targetUnit;
						}
						break;
				}
			}
		}

		// This scan runs every tick, independent of the timer and of autoPatrol, except while
		// attacking.
		if (mUnit.GetFSM().getStateType() != StateType.Attack)
		{
			if (autoPickUp)
				CheckEntity(FSM.ListType.ItemUnit);
			if (autoAttack)
				CheckEntity(FSM.ListType.Creature);
		}
	}

	protected virtual void OnCheckRisk()
	{
		if (mUnit.GetFSM().attackUnits.Count > 1)
			mUnit.GetFSM().Escape(2f, mMapCtl.GetPatrolPoints());
	}

	public bool CheckLife()
	{
		// The threshold grows as health drops. At 50% HP it is 1 - 0.65 = 0.35, and at 100% it is
		// -0.3. The unit seeks an item only with no target or when it has less HP than the target.
		if (autoPickUp && 1 - mUnit.GetHPPercent() * 1.3f > Utils.getRandom())
		{
			if (mTargetUnit == null || mUnit.GetCurrentHP() < mTargetUnit.GetCurrentHP())
			{
				ItemUnit item = FindItem();
				if (item != null)
				{
					mUnit.GetFSM().Chase(item);
					return true;
				}
			}
		}
		return false;
	}

	public bool CheckWeapon()
	{
		if (autoPickUp)
		{
			// A unit that can take a weapon seeks the nearest one when it holds none, or when the
			// random value exceeds 0.6. Otherwise it may look for the nearest weapon with the same
			// name as its current one.
			if (((Human)mUnit).CanCollectWeapon())
			{
				if (((Human)mUnit).IsEmptyWeapon() || Utils.getRandom() > 0.6f)
				{
					Weapon weapon = FindWeapon();
					if (weapon != null)
					{
						mUnit.GetFSM().Chase(weapon);
						return true;
					}
				}
			}
			else if (Utils.getRandom() > 0.5f)
			{
				Weapon weapon = FindWeapon(mUnit.GetWeapon().name);
				if (weapon != null)
				{
					mUnit.GetFSM().Chase(weapon);
					return true;
				}
			}
		}
		return false;
	}

	public bool CheckChangeWeapon()
	{
		var human = (Human)mUnit;
		// A swap needs a held weapon, with both the change skill and the previous weapon's skill
		// off cooldown.
		if (human.HasWeapon() && human.skillChangeWeapon.GetCurrentCoolTime() <= 0 &&
				SkillHandler.GetSkillByEnum(human.GetPreWeapon().skill, human).GetCurrentCoolTime() <= 0f)
		{
			mUnit.GetFSM().Spell(human.skillChangeWeapon, new Vector3());
			return true;
		}
		return false;
	}

	protected virtual void OnIdle()
	{
		// Priorities run in this order: swap when empty-handed, heal, weapon, chase the target,
		// then wander.
		if (((Human)mUnit).IsEmptyWeapon() && CheckChangeWeapon())
			return;

		if (CheckLife())
			return;

		if (CheckWeapon())
			return;

		if (mTargetUnit != null && mUnit.GetFSM().CanAttackUnit(mTargetUnit))
		{
			if (mTargetUnit != null)
			{
				var toPos = GetNearPos();

				mUnit.GetFSM().WalkToPos(toPos);
			}
		}
		else
		{
			mTargetUnit = targetUnit;
		}

		if (mTargetUnit == null)
		{
			// Wandering picks a random enemy's position, or a random patrol point when no enemies
			// remain.
			if (mEnemyTr.childCount > 0)
				mUnit.GetFSM().WalkToPos(
					mEnemyTr.GetChild(Random.Range(0, mEnemyTr.childCount)).transform.position);
			else
				mUnit.GetFSM().WalkToPos(
					mMapCtl.GetPatrolPoints()[Random.Range(0, mMapCtl.GetPatrolPoints().Count)]);
		}

	}

	Vector3 GetNearPos()
	{
		return mTargetUnit.transform.position;
	}

	protected void CheckEntity(FSM.ListType type)
	{
		List<Entity> entitys = mUnit.GetFSM().GetEntitys(type);
		switch (type)
		{
			case FSM.ListType.Creature:
				// Iterating backwards lets RemoveAt drop null entries without skipping any. The
				// first entity that triggers an action ends the scan.
				for (int i = entitys.Count - 1; i >= 0; --i)
				{
					if (entitys[i] == null)
						entitys.RemoveAt(i);
					else
						if (OnCheckCreature(entitys[i]))
						return;
				}
				break;
			case FSM.ListType.ItemUnit:
				for (int i = entitys.Count - 1; i >= 0; --i)
				{
					if (entitys[i] == null)
						entitys.RemoveAt(i);
					else
						if (OnCheckItemUnit(entitys[i]))
						return;
				}
				break;
		}
	}

	protected virtual bool OnCheckCreature(Entity entity)
	{
		Unit unit = (Unit)entity;
		float distance = Vector3.Distance(unit.transform.position, mUnit.transform.position);
		// The unit acts only inside 90% of its attack range: a range of 5 means under 4.5.
		if (distance < mUnit.GetAttackRange() * 0.9f)
		{
			if (mUnit.GetFSM().CanAttackUnit(unit))
			{
				var human = (Human)mUnit;
				float coolTime = mUnit.GetCurrentAttackSkill().GetCurrentCoolTime();
				if (coolTime > 0)
				{
					// While on cooldown, unless the random value beats 0.4 within 90% of the
					// pre-attack range, a successful swap is followed by escaping for the cooldown
					// time.
					if (!(Utils.getRandom() > 0.4f) || !(distance < human.GetPreAttackRange() * 0.9f))
					{
						if (CheckChangeWeapon())
						{
							mUnit.GetFSM().Escape(coolTime, mMapCtl.GetPatrolPoints());
						}
					}
				}
				else if (!human.IsEmptyWeapon() || !CheckChangeWeapon())
				{
					mUnit.GetFSM().AttackUnit();
				}
				return true;

			}
		}
		else if (mTargetUnit == null && mUnit.GetFSM().CanAttackUnit(unit))
		{
			// The unit escapes only when the random value is at most -0.3. Otherwise it locks onto
			// this unit.
			if (Utils.getRandom() > -0.3f)
			{
				mTargetUnit = unit;
			}
			else
			{
				mUnit.GetFSM().Escape(2f, mMapCtl.GetPatrolPoints());
			}
		}
		return false;
	}


	protected virtual bool OnCheckItemUnit(Entity entity)
	{
		ItemUnit item = (ItemUnit)entity;
		// An item is collected only if it is unowned, within collect range, active and
		// collectable. A weapon must also be one the unit may take, and a box must hold at least
		// one item.
		if (item.GetOwner() == null)
			if (Vector3.Distance(item.transform.position, mUnit.transform.position) < mUnit.GetCollectRange())
			{
				if (item.gameObject.activeSelf)
				{
					if (item.canCollect)
					{
						if (item is Weapon)
						{
							if (!((Human)mUnit).CanCollectWeapon((Weapon)item))
								return false;
						}
						if (item is BoxUnit)
						{
							var items = ((BoxUnit)item).GetItem();
							if (items.Count <= 0)
								return false;
						}

						mUnit.GetFSM().Collect(item);
						return true;
					}
				}
			}
		return false;
	}

	protected Weapon FindWeapon(string name = null)
	{
		if (mMapCtl.GetWeaponsTr().childCount == 0)
		{
			return null;
		}
		var parent = mMapCtl.GetWeaponsTr();
		// The optional name is passed on as a filter. The result is null when the weapons
		// container is empty or nothing matches.
		Transform tr = Utils.FindNearestTransform(this.transform.position, parent, name);
		if (tr != null)
		{
			return tr.GetComponent<Weapon>();
		}
		else
			return null;
	}

	protected ItemUnit FindItem(string name = null)
	{
		if (BaseMapController.GetItemUnitsTr().childCount == 0)
		{
			return null;
		}
		var parent = BaseMapController.GetItemUnitsTr();
		Transform tr = Utils.FindNearestTransform(this.transform.position, parent);
		if (tr != null)
			return tr.GetComponent<ItemUnit>();
		else
			return null;
	}
}
