/*
 * Checks skills, cooldowns, the weapon swap, the battle HUD, the follow camera, the tip panel and
 * the fps text in scenes from UnitTests.Battle, which has no AI and a fixed seed. Timings assume a
 * tick of 1/50 s: CooldownCountsDownToZero shows 25 ticks taking a 1 s roll cooldown down to 0.5,
 * and the fps text reads 50.
 */
using UnityEngine;
using Xunit;

public class SkillHudTests
{
	[Fact]
	public void SprintDashesAndHitsEachEnemyOnItsPathOncePerCast()
	{
		var scene = UnitTests.Battle();
		// units[2] is on another team and units[1] on the hero's, as
		// OnlyLivingUnitsOfAnotherTeamCanBeAttacked shows.
		Human hero = scene.hero, bandit = scene.units[2], knight = scene.units[1];
		bandit.transform.position = new Vector3(0, 0, -3);
		knight.transform.position = new Vector3(0.5f, 0, -4);
		var sprint = SkillHandler.GetSkillByEnum(SkillEnum.SkillSprint, hero);
		Engine.Tick();
		hero.GetFSM().Spell(sprint);
		Engine.Tick(20);
		Assert.InRange(hero.transform.position.z, -0.5f, 0.5f);
		// The bandit loses 20 HP per cast, 100 to 80 and then 60, while the knight near the path
		// keeps 100 because it is the hero's ally.
		Assert.Equal(80, bandit.GetCurrentHP());
		Assert.Equal(100, knight.GetCurrentHP());
		Assert.Equal(StateType.Idle, hero.GetFSM().getStateType());

		// Putting the bandit ahead of the hero again makes the same sprint hit it once more in the
		// new cast.
		bandit.transform.position = new Vector3(0, 0, 3);
		hero.GetFSM().Spell(sprint);
		Engine.Tick(20);
		Assert.InRange(hero.transform.position.z, 6f, 7f);
		Assert.Equal(60, bandit.GetCurrentHP());
	}

	[Fact]
	public void DaggerHolderAiAttacksWithTheSprint()
	{
		var scene = UnitTests.Battle();
		Human hero = scene.hero, bandit = scene.units[2];
		hero.GetItem(scene.dagger);
		// The first weapon picked up fills the stowed slot, so ChangeWeapon is needed to bring the
		// dagger into the hand before the AI uses its sprint.
		hero.ChangeWeapon();
		bandit.transform.position = hero.transform.position + new Vector3(0, 0, 3);
		hero.gameObject.AddComponent<UnitAI>().autoPatrol = false;
		Engine.Tick(20);
		Assert.Equal(80, bandit.GetCurrentHP());
	}

	[Fact]
	public void ChangeWeaponSwapsAndStartsItsCooldownOnlyWithAStowedWeapon()
	{
		var scene = UnitTests.Battle();
		Human hero = scene.hero;
		hero.GetItem(scene.dagger);
		var ai = hero.gameObject.AddComponent<UnitAI>();
		ai.autoPatrol = false;
		Engine.Tick();
		Assert.True(ai.CheckChangeWeapon());
		Assert.Same(scene.dagger, hero.GetWeapon());
		Assert.False(hero.HasWeapon());
		// The swap starts the 1 s change-weapon cooldown, and the next check at 259 returns false.
		Assert.Equal(1f, hero.skillChangeWeapon.GetCurrentCoolTime());
		Assert.False(ai.CheckChangeWeapon());

		hero.GetItem(scene.sword);
		// Sixty ticks, 1.2 s, outlast the cooldown, so the spell swaps again and the dagger
		// becomes the pre-weapon.
		Engine.Tick(60);
		hero.GetFSM().Spell(hero.skillChangeWeapon);
		Assert.Same(scene.sword, hero.GetWeapon());
		Assert.Same(scene.dagger, hero.GetPreWeapon());
	}

	[Fact]
	public void CooldownCountsDownToZero()
	{
		Human hero = UnitTests.Battle().hero;
		hero.GetFSM().Spell(hero.skillRoll);
		Engine.Tick(25);
		Assert.Equal(0.5f, hero.skillRoll.GetCurrentCoolTime(), 3);
		Engine.Tick(30);
		// Thirty more ticks, 55 in total, would take 1.1 s off a 1 s cooldown; the value stops at
		// zero rather than going negative.
		Assert.Equal(0f, hero.skillRoll.GetCurrentCoolTime());
	}

	[Fact]
	public void HudShowsRunningCooldownsAndHidesTheRest()
	{
		var scene = UnitTests.Battle();
		Human hero = scene.hero;
		var hud = scene.skillCtrl;
		Engine.Tick();
		Assert.False(scene.ui.package.gameObject.activeSelf);
		// The living count starts at 4 and drops to 3 once the hero takes 100 damage at 302.
		Assert.Equal("4", scene.ui.lastCount.text);
		Assert.False(hud.attackCoolText.gameObject.activeSelf);
		Assert.False(hud.btnChangeWeapon.activeSelf);

		hero.GetFSM().AttackUnit();
		Engine.Tick(5);
		Assert.True(hud.attackCoolBaffle.activeSelf);
		// Five ticks, 0.1 s, after the attack the HUD shows the attack cooldown with one decimal,
		// 0.9.
		Assert.Equal("0.9", hud.attackCoolText.text);
		hero.GetItem(scene.dagger);
		hero.GetFSM().Spell(hero.skillRoll);
		Engine.Tick();
		Assert.True(hud.btnChangeWeapon.activeSelf);
		Assert.False(hud.changeCoolText.gameObject.activeSelf);
		Assert.Equal("1.0", hud.rollCoolText.text);

		hero.OnDamage(scene.units[2], 100, DamageType.Physics);
		Engine.Tick(60);
		Assert.True(hud.rollCoolText.gameObject.activeSelf);
		// After the hero's death the roll text stays shown at "1.0" even 60 ticks later, past its
		// 1 s cooldown.
		Assert.Equal("1.0", hud.rollCoolText.text);
		Assert.Equal("3", scene.ui.lastCount.text);
	}

	[Fact]
	public void WeaponSlotLocksWithoutAnItem()
	{
		var slot = UnitTests.Battle().weaponUI;
		Assert.True(slot.lockUI.gameObject.activeSelf);
		slot.Init(new ItemListData());
		Assert.False(slot.lockUI.gameObject.activeSelf);
		// Init with an item list unlocks the slot and Init with null locks it again.
		slot.Init(null);
		Assert.True(slot.lockUI.gameObject.activeSelf);
	}

	[Fact]
	public void CameraSettlesBehindTheHeroAndKeepsItsLastTarget()
	{
		var scene = UnitTests.Battle();
		var cam = scene.smoothCamera;
		Engine.Tick(100);
		Vector3 settled = scene.hero.transform.position + cam.poseCurrent;
		Assert.True(Vector3.Distance(settled, cam.transform.position) < 0.01f);
		Vector3 screen = cam.GetWorldToScreenPos(scene.hero.transform.position);
		// After settling, the hero projects to the centre of the 1920 by 1080 screen that Battle
		// sets.
		Assert.Equal(960f, screen.x, 1);
		Assert.Equal(540f, screen.y, 1);

		// With role null the camera stops following, so moving the hero leaves it at the settled
		// position.
		cam.role = null;
		scene.hero.transform.position += new Vector3(5, 0, 0);
		Engine.Tick(100);
		Assert.True(Vector3.Distance(settled, cam.transform.position) < 0.01f);
	}

	[Fact]
	public void TipSlidesInWithItsTextAndOutAfterItsSecondsAndFpsShows()
	{
		var scene = UnitTests.Battle();
		scene.tip.ShowTip("Fight!", 1f);
		Engine.Tick(26);
		// The tip reaches y 1080, the top of the screen, within 26 ticks; after its 1 s and the
		// slide out it rests at 1180, 100 higher.
		Assert.Equal(1080f, scene.tip.transform.position.y);
		Assert.Equal("Fight!", scene.tip.textTip.text);
		Assert.StartsWith("FPS: ", scene.fps.text);
		// Parsing with the invariant culture makes the fps number independent of the machine's
		// locale.
		Assert.Equal(50f, float.Parse(scene.fps.text.Substring(5), System.Globalization.CultureInfo.InvariantCulture), 2);
		Engine.Tick(50);
		Assert.Equal(1180f, scene.tip.transform.position.y);
	}
}
