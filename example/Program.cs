// The start: dotnet run --project example -- battle|start|debug
// Builds that scene's objects in code, runs its frames through the stand-in's loop and prints what happens.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		// Only the first argument picks the scene. Any other value, or no argument, prints the
		// usage and returns exit code 1.
		switch (args.FirstOrDefault())
		{
			case "battle": RunBattle(); return 0;
			case "start": RunStart(); return 0;
			case "debug": RunDebug(); return 0;
		}
		System.Console.WriteLine("usage: dotnet run --project example -- battle|start|debug");
		return 1;
	}

	/// <summary>
	/// Reports the object's own active flag and ignores whether its parents are active.
	/// </summary>
	static string Shown(GameObject go) { return go.activeSelf ? "shown" : "hidden"; }

	static void RunBattle()
	{
		// A fixed seed makes UnityEngine.Random give the same sequence on each run, so the printed
		// log can be compared between runs.
		Random.InitState(7);
		var scene = Scenes.BuildBattle();
		scene.tip.ShowTip("Fight!", 2f);
		// Runs twenty rounds. Each round is one Tick(50) call, followed by a printout labelled as
		// one more second.
		for (int second = 1; second <= 20; second++)
		{
			Engine.Tick(50);
			System.Console.WriteLine("-- " + second + " s");
			// The stowed column calls GetPreWeapon only after HasWeapon is true, just as the hand
			// column checks GetWeapon for null before reading its name.
			foreach (var unit in scene.units)
				System.Console.WriteLine(string.Format("{0,-7} team {1} at {2} {3,-8} HP {4,3} in hand {5}, stowed {6}",
					unit.name, unit.playerId, unit.transform.position, unit.GetFSM().getStateType(), unit.GetCurrentHP(),
					unit.GetWeapon() == null ? "-" : unit.GetWeapon().name, unit.HasWeapon() ? unit.GetPreWeapon().name : "-"));
			var hud = scene.skillCtrl;
			System.Console.WriteLine(string.Format("HUD: attack {0} '{1}', roll {2} '{3}', change button {4}, change {5} '{6}', alive '{7}', package {8}, weapon slot lock {9}",
				Shown(hud.attackCoolText.gameObject), hud.attackCoolText.text, Shown(hud.rollCoolText.gameObject), hud.rollCoolText.text,
				Shown(hud.btnChangeWeapon), Shown(hud.changeCoolText.gameObject), hud.changeCoolText.text,
				scene.ui.lastCount.text, Shown(scene.ui.package.gameObject), Shown(scene.weaponUI.lockUI.gameObject)));
			System.Console.WriteLine(string.Format("camera at {0}, tip y {1} '{2}', {3}",
				scene.smoothCamera.transform.position, scene.tip.transform.position.y, scene.tip.textTip.text, scene.fps.text));
		}
	}

	static void RunStart()
	{
		// The data path points into the temp folder and is deleted first, so each run starts
		// without files left there by an earlier run.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-example");
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
		// The screen is set to 2400 by 1080. BuildStart places its panels at Screen.height, so
		// this must happen before BuildStart.
		Screen.width = 2400;
		Screen.height = 1080;
		var scene = Scenes.BuildStart();
		// Fills the coin and crystal texts from StorageManager's GameInfo. With no saved coin key
		// they show GameInfo's starting 500 and 20.
		scene.startCtrl.UpdateResource(false);
		Engine.Tick();
		System.Console.WriteLine("balance: coin " + scene.startCtrl.textCoin.text + ", crystal " + scene.startCtrl.textCrystal.text);

		var map = scene.mapLayout;
		map.Open(true, 100);
		// The tick after each Open or Close lets the panel move before its position and texts are
		// printed.
		Engine.Tick(30);
		System.Console.WriteLine(string.Format("map panel y {0}: '{1}', score {2}, cost {3}, tip {4}",
			map.transform.position.y, map.textContent.text, map.textScore.text, map.textCoin.text, Shown(map.textTip.gameObject)));
		// Confirm runs at once, with no tick before it. The printout then sets the shown coin
		// beside the coin saved in PlayerPrefs and the last loaded scene.
		map.OnConfirmClick();
		System.Console.WriteLine("after confirm: coin " + scene.startCtrl.textCoin.text + ", saved coin " + PlayerPrefs.GetInt("coin")
			+ ", scene loaded " + SceneManager.lastLoadedScene + ", accumulated " + SceneTempVar.isAccumulated);

		map.Close();
		Engine.Tick(30);
		map.Open(false, 300);
		Engine.Tick(30);
		System.Console.WriteLine(string.Format("kingdom entry: '{0}', cost {1}, tip {2}",
			map.textContent.text, map.textCoin.text, Shown(map.textTip.gameObject)));
		map.OnConfirmClick();
		Engine.Tick(30);
		System.Console.WriteLine("after confirm: shop y " + scene.shop.transform.position.y + ", coin " + scene.startCtrl.textCoin.text
			+ ", saved coin " + PlayerPrefs.GetInt("coin"));

		// A SkillSprint with no unit. It only supplies maxLevel and its texts to the row and is
		// never cast.
		var sprint = new SkillSprint(null);
		// Shows the same row at level 0 and at maxLevel, so the texts, cost icons and button state
		// can be compared at both ends.
		foreach (int level in new[] { 0, sprint.maxLevel })
		{
			var row = scene.skillRow;
			row.Init(new StartSkillData(sprint, level));
			System.Console.WriteLine(string.Format("skill row at level {0}: {1} - {2} | {3} | coin {4} ({5}) crystal {6} ({7}) | button {8}",
				level, row.sName.text, row.sDes.text, row.sLevel.text, row.coin.text, Shown(row.coinObj), row.crystal.text,
				Shown(row.cryObj), row.sButton.interactable ? "on" : "off"));
		}
	}

	static void RunDebug()
	{
		// Resets the engine before building, as BuildBattle and BuildStart do at their start.
		Engine.Reset();
		Scenes.Make("Debug").AddComponent<Example1>();
		Engine.Tick();
		// Reads back the log file written during the tick and prints its path and line count.
		System.Console.WriteLine("log file: " + Debuger.LogFilePath + ", " + File.ReadAllLines(Debuger.LogFilePath).Length + " lines");
	}
}
