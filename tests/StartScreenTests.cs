/*
 * Checks the start screen: sliding panels, paid map entry with saving and scene loading, and the
 * skill upgrade row. Start sets the screen size, deletes its own data folder so each test begins
 * from a fresh save, clears the record of the last loaded scene and builds the scene, so each test
 * can read costs and coins from StorageManager's game info.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartScreenTests
{
	static Scenes.Start Start(int screenHeight = 1080)
	{
		Screen.width = 1920;
		Screen.height = screenHeight;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-start");
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
		// Clearing the record lets the Kingdom test show that no scene was loaded.
		SceneManager.lastLoadedScene = null;
		return Scenes.BuildStart();
	}

	[Fact]
	public void PanelsSlideToZeroAndOffToTheirComputedY()
	{
		var shop = Start(720).shop;
		shop.Open();
		Engine.Tick(20);
		// With a 720-pixel screen the shop is still moving after 20 ticks and reaches 0 by 25;
		// closing sends it to 720, the screen height.
		Assert.NotEqual(0f, shop.transform.position.y);
		Engine.Tick(5);
		Assert.Equal(0f, shop.transform.position.y);
		shop.Close();
		Engine.Tick(25);
		Assert.Equal(720f, shop.transform.position.y, 3);
	}

	[Fact]
	public void MapEntryChargesSavesAndLoadsTheScene()
	{
		var scene = Start();
		GameInfo info = StorageManager.GetInstance().GetGameInfo();
		info.currMapName = "Map3";
		int coin = info.coin;
		var map = scene.mapLayout;
		// Open(true, 100) shows the Desert map at a cost of 100 with the tip hidden; confirming
		// takes 100 coins, shows the new balance, stores it under "coin" in PlayerPrefs, sets
		// isAccumulated and loads Loading1.
		map.Open(true, 100);
		Assert.Equal("Desert", map.textContent.text);
		Assert.Equal("100", map.textCoin.text);
		Assert.False(map.textTip.gameObject.activeSelf);
		map.OnConfirmClick();
		Assert.Equal(coin - 100, info.coin);
		Assert.Equal((coin - 100).ToString(), scene.startCtrl.textCoin.text);
		Assert.Equal(coin - 100, PlayerPrefs.GetInt("coin"));
		Assert.True(SceneTempVar.isAccumulated);
		Assert.Equal("Loading1", SceneManager.lastLoadedScene);
	}

	[Fact]
	public void KingdomEntryAddsItsFeeAndAShortBalanceOpensTheShop()
	{
		var scene = Start();
		GameInfo info = StorageManager.GetInstance().GetGameInfo();
		int coin = info.coin;
		var map = scene.mapLayout;
		// The shown cost is the passed value plus Coin_Kingdom: with 500 coins the call passes 501
		// minus the fee and the text reads 501, one more than the balance, so the tip shows and
		// confirming opens the shop without charging or loading.
		map.Open(false, coin - GameGlobalConstant.Coin_Kingdom + 1);
		Assert.Equal("Kingdom", map.textContent.text);
		Assert.Equal((coin + 1).ToString(), map.textCoin.text);
		Assert.True(map.textTip.gameObject.activeSelf);
		map.OnConfirmClick();
		Engine.Tick(25);
		Assert.Equal(0f, scene.shop.transform.position.y);
		Assert.Equal(coin, info.coin);
		Assert.Null(SceneManager.lastLoadedScene);
	}

	[Fact]
	public void SkillRowShowsTheNextLevelItsCostsAndWhetherItCanBeBought()
	{
		var row = Start().skillRow;
		// The row is built from a skill with no owner and a current level.
		var sprint = new SkillSprint(null);
		// At level 0 it offers Lv 1 for 50 coins, with no crystal cost, and can be bought.
		row.Init(new StartSkillData(sprint, 0));
		Assert.Equal("Sprint", row.sName.text);
		Assert.Equal("Lv 1", row.sLevel.text);
		Assert.Equal("50", row.coin.text);
		Assert.False(row.cryObj.activeSelf);
		Assert.True(row.sButton.interactable);

		// At level 9 a crystal cost of 60 appears and the fresh save cannot pay it, so the button
		// is off.
		row.Init(new StartSkillData(sprint, 9));
		Assert.Equal("60", row.crystal.text);
		Assert.True(row.cryObj.activeSelf);
		Assert.False(row.sButton.interactable);

		// At maxLevel the row shows "Lv Max", hides both costs and disables buying.
		row.Init(new StartSkillData(sprint, sprint.maxLevel));
		Assert.Equal("Lv Max", row.sLevel.text);
		Assert.False(row.coinObj.activeSelf);
		Assert.False(row.cryObj.activeSelf);
		Assert.False(row.sButton.interactable);
	}
}
