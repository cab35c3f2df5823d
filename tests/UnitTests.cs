/*
 * Checks unit behaviour in battle: FSM states for walk, escape, chase, knock-up, push, collect and
 * cast, the two weapon slots, team rules and AI choices. Battle is the setup shared with
 * SkillHudTests; in its scene the hero starts with 100 HP, units[2] is an enemy and units[1] an
 * ally, and a potion that heals 50 lies on the map with a dagger and a sword. Tests step
 * Engine.Tick at 50 ticks a second and read state, HP and ownership.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UnitTests
{
	/// <summary>The battle scene without AI, on the default screen and a fixed random seed.</summary>
	public static Scenes.Battle Battle()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests");
		// The fixed seed makes random choices repeat, so exact HP and tick counts hold.
		Random.InitState(1);
		return Scenes.BuildBattle(false);
	}

	[Fact]
	public void AiUnitsArmFightAndHeal()
	{
		Random.InitState(7);
		var scene = Scenes.BuildBattle();
		// 600 ticks is 12 s of AI fighting with seed 7: the potion is used, someone dies and every
		// survivor holds a weapon.
		Engine.Tick(50 * 12);
		Assert.True(scene.potion == null);
		Assert.Contains(scene.units, u => u.IsDead());
		foreach (var unit in scene.units)
			Assert.True(unit.IsDead() || unit.GetWeapon() != null, unit.name);
	}

	[Fact]
	public void LowHpUnitGoesBackToTheHealItem()
	{
		var scene = Battle();
		scene.hero.OnDamage(scene.units[2], 90, DamageType.Physics);
		scene.hero.gameObject.AddComponent<UnitAI>();
		Engine.Tick();
		Assert.Equal(StateType.Chase, scene.hero.GetFSM().getStateType());
		Engine.Tick(200);
		Assert.True(scene.potion == null);
		// Ninety damage leaves 10 HP; the AI chases to the potion and drinks it, 10 + 50 = 60.
		Assert.Equal(60, scene.hero.GetCurrentHP());
	}

	[Fact]
	public void WalkEndsInIdleOnArrivalAndEscapeEndsAfterItsTime()
	{
		var fsm = Battle().hero.GetFSM();
		Assert.Equal(StateType.None, fsm.getStateType());
		fsm.WalkToPos(new Vector3(0, 0, -2));
		Engine.Tick(20);
		Assert.Equal(StateType.Walk, fsm.getStateType());
		Engine.Tick(30);
		Assert.Equal(StateType.Idle, fsm.getStateType());

		// The 1 s escape is still running at 45 ticks and has ended by 55, that is 50 ticks.
		fsm.Escape(1f, new List<Vector3> { new Vector3(0, 0, -20) });
		Engine.Tick(45);
		Assert.Equal(StateType.Escape, fsm.getStateType());
		Engine.Tick(10);
		Assert.Equal(StateType.Idle, fsm.getStateType());
	}

	[Fact]
	public void ChaseFollowsUntilTheTargetDies()
	{
		var scene = Battle();
		Human hero = scene.hero, bandit = scene.units[2];
		hero.GetFSM().Chase(bandit);
		Engine.Tick(25);
		Assert.Equal(StateType.Chase, hero.GetFSM().getStateType());
		// After 25 ticks of chasing the hero is within 11 units; once the target dies the next
		// tick returns to Idle.
		Assert.True(Vector3.Distance(hero.transform.position, bandit.transform.position) < 11f);
		bandit.OnDamage(hero, 100, DamageType.Physics);
		Engine.Tick();
		Assert.Equal(StateType.Idle, hero.GetFSM().getStateType());
	}

	[Fact]
	public void KnockUpKnockBackAndPushReturnToIdleWithTheAnimatorSpeedReset()
	{
		var scene = Battle();
		Human hero = scene.hero;
		var fsm = hero.GetFSM();
		// The knock-up slows the animator to 0.4 and pushes upward; it lasts beyond 55 ticks and
		// ends by 65 with speed back to 1.
		fsm.FlyByHit(scene.units[2], 1f, true);
		Assert.Equal(0.4f, hero.GetAnimator().speed);
		Assert.True(hero.GetComponent<Rigidbody>().addedForce.y > 0);
		Engine.Tick(55);
		Assert.Equal(StateType.FlyByHit, fsm.getStateType());
		Engine.Tick(10);
		Assert.Equal(StateType.Idle, fsm.getStateType());
		Assert.Equal(1f, hero.GetAnimator().speed);

		// A strength-2 hit sets speed 0.45, and Push replaces it, returning to Idle within 30
		// ticks with speed reset.
		fsm.FlyByHit(scene.units[2], 2f);
		Assert.Equal(0.45f, hero.GetAnimator().speed);
		fsm.Push(scene.units[2], 1f);
		Assert.Equal(StateType.Push, fsm.getStateType());
		Engine.Tick(30);
		Assert.Equal(StateType.Idle, fsm.getStateType());
		Assert.Equal(1f, hero.GetAnimator().speed);
	}

	[Fact]
	public void ConsumableIsCollectedAtOnceAndWeaponOnTheCollectEvent()
	{
		var scene = Battle();
		Human hero = scene.hero;
		hero.OnDamage(scene.units[2], 70, DamageType.Physics);
		hero.transform.position = scene.potion.transform.position;
		hero.GetFSM().Collect(scene.potion);
		// The potion takes effect at once, 30 + 50 = 80, and the state is Idle in the same call.
		Assert.Equal(80, hero.GetCurrentHP());
		Assert.Equal(StateType.Idle, hero.GetFSM().getStateType());

		hero.transform.position = scene.dagger.transform.position;
		hero.GetFSM().Collect(scene.dagger);
		// A weapon waits for the collect event: it is not held after 45 ticks but is by 55.
		Engine.Tick(45);
		Assert.False(hero.HasWeapon());
		Engine.Tick(10);
		Assert.Same(scene.dagger, hero.GetPreWeapon());
		Assert.Same(hero, scene.dagger.GetOwner());
		Assert.Equal(StateType.Idle, hero.GetFSM().getStateType());
	}

	[Fact]
	public void CastReturnsToIdleWhenItsSkillEnds()
	{
		Human hero = Battle().hero;
		hero.GetFSM().Spell(hero.skillRoll);
		// Casting sets the ignore flag at once, and two ticks later the skill has ended and the
		// state is Idle.
		Assert.True(hero.GetFSM().IsIgnore());
		Engine.Tick(2);
		Assert.Equal(StateType.Idle, hero.GetFSM().getStateType());
	}

	[Fact]
	public void WeaponSlotsFillStowedThenHandThenReplaceByName()
	{
		var scene = Battle();
		Human hero = scene.hero;
		Assert.True(hero.IsEmptyWeapon());
		Assert.Same(hero.GetCurrentAttackSkill(), SkillHandler.GetSkillByEnum(SkillEnum.AttackEmpty, hero));
		hero.GetItem(scene.dagger);
		// The first weapon fills the stowed slot, so the hand stays empty; the sword then fills
		// the hand with range 2 while the stowed dagger gives 5.
		Assert.True(hero.IsEmptyWeapon());
		hero.GetItem(scene.sword);
		Assert.Same(scene.sword, hero.GetWeapon());
		Assert.Equal(2f, hero.GetAttackRange());
		Assert.Equal(5f, hero.GetPreAttackRange());
		Assert.Equal(2, scene.map.GetWeaponsTr().childCount);

		var weapons = scene.map.GetWeaponsTr();
		Weapon otherSword = weapons.GetChild(0).GetComponent<Weapon>(), otherDagger = weapons.GetChild(1).GetComponent<Weapon>();
		Assert.False(hero.CanCollectWeapon());
		// With both slots full nothing new can be collected, and a weapon with the same name as
		// the stowed dagger is refused and stays unowned.
		Assert.False(hero.CanCollectWeapon(otherDagger));
		hero.GetItem(otherDagger);
		Assert.True(otherDagger.GetOwner() == null);
		// A weapon with the same name as the held sword is accepted and replaces it in the hand,
		// leaving the dagger stowed.
		Assert.True(hero.CanCollectWeapon(otherSword));
		hero.GetItem(otherSword);
		Assert.Same(otherSword, hero.GetWeapon());
		Assert.Same(scene.dagger, hero.GetPreWeapon());
	}

	[Fact]
	public void OnlyLivingUnitsOfAnotherTeamCanBeAttacked()
	{
		var scene = Battle();
		var fsm = scene.hero.GetFSM();
		Assert.True(fsm.CanAttackUnit(scene.units[2]));
		// The ally, a null target and a dead enemy all fail the check.
		Assert.False(fsm.CanAttackUnit(scene.units[1]));
		Assert.False(fsm.CanAttackUnit(null));
		scene.units[2].OnDamage(scene.hero, 100, DamageType.Physics);
		Assert.False(fsm.CanAttackUnit(scene.units[2]));
	}

	[Fact]
	public void DestroyedEntityLeavesTheListsThroughTheAI()
	{
		var scene = Battle();
		scene.hero.gameObject.AddComponent<UnitAI>();
		Engine.Tick();
		var items = scene.hero.GetFSM().GetEntitys(FSM.ListType.ItemUnit);
		int count = items.Count;
		Object.Destroy(scene.potion.gameObject);
		Engine.Tick(2);
		// The list obtained before the destroy loses the potion within two ticks and keeps no null
		// entries.
		Assert.Equal(count - 1, items.Count);
		Assert.DoesNotContain(items, e => e == null);
	}

	[Fact]
	public void AiTakesOnlyACollectableBoxWithSomethingInIt()
	{
		var scene = Battle();
		Human hero = scene.hero;
		hero.OnDamage(scene.units[2], 50, DamageType.Physics);
		var box = Scenes.MakeItem<BoxUnit>("Box", scene.map.itemUnitsTr, hero.transform.position);
		box.canCollect = false;
		hero.gameObject.AddComponent<UnitAI>().autoPatrol = false;
		// An empty box is ignored whether or not canCollect is set.
		Engine.Tick(5);
		Assert.False(hero.GetFSM().IsIgnore());
		box.canCollect = true;
		Engine.Tick(5);
		Assert.False(hero.GetFSM().IsIgnore());

		var inside = Scenes.MakeItem<ConsumeUnit>("Potion", box.transform, box.transform.position);
		inside.gameObject.SetActive(false);
		box.items.Add(inside);
		// Once a hidden potion is inside, the AI starts collecting on the next tick, heals 50 + 50
		// = 100 and empties the box.
		Engine.Tick();
		Assert.Equal(StateType.Collect, hero.GetFSM().getStateType());
		Engine.Tick(50);
		Assert.Equal(100, hero.GetCurrentHP());
		Assert.Empty(box.GetItem());
	}
}
