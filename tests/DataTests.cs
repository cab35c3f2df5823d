/*
 * Checks the helpers around the battle: the debug log file, the id-keyed data pools, level
 * constants, sound names, the string cipher and cutter, and the inventory slot and location
 * widgets. The slot tests share Inventory, which resets the engine and builds a MainData object, a
 * base_item prefab registered in Resources and two slots, then drive a slot through
 * CreatPerformace, OnPointerDown, Input and Engine.Tick, and read the UIItemPerformace copy that
 * appears as the slot's first child.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DataTests
{
	[Fact]
	public void DebugSceneWritesDebugAndDebugerLinesToTheTextFile()
	{
		Engine.Reset();
		// Each test class writes to its own temp folder, so this log file never mixes with the
		// other classes' saved data.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-debug");
		Scenes.Make("Debug").AddComponent<Example1>();
		Engine.Tick();
		// The file is expected to hold two identical runs of 300 lines, each 100 rounds of Log,
		// Warning and Error, so index 299 ends the first run with "Error: 99" and index 300
		// restarts at "Log: 0".
		string[] lines = File.ReadAllLines(Debuger.LogFilePath);
		Assert.Equal(600, lines.Length);
		Assert.Equal(new[] { "Log: 0", "Warning: 0", "Error: 0" }, lines[..3]);
		Assert.Equal("Error: 99", lines[299]);
		Assert.Equal("Log: 0", lines[300]);
		Assert.Equal("Error: 99", lines[599]);
	}

	[Fact]
	public void PoolsGiveKnownValuesAndOnlyLogMissingOrRepeatedIds()
	{
		var logs = new List<string>();
		// The listener is attached only while adding and again around the itemdatas miss, so the
		// messages from the GetAudio lookups at 77 and 78 are never collected.
		Application.LogCallback listen = (text, stack, type) => logs.Add(text);
		Application.logMessageReceived += listen;
		AudioClip hit = new AudioClip(), missing = new AudioClip(), again = new AudioClip();
		DataBase.audios.Add("test_hit", hit);
		DataBase.audios.Add("Wran_Missing", missing);
		// A repeated id keeps the first clip, which 77 checks, and logs a message naming test_hit.
		DataBase.audios.Add("test_hit", again);
		Application.logMessageReceived -= listen;
		Assert.Same(hit, DataBase.GetAudio("test_hit"));
		// An unknown id in GetAudio falls back to the clip stored under Wran_Missing, whereas
		// itemdatas returns null for the same miss and logs it.
		Assert.Same(DataBase.audios.GetValue("Wran_Missing"), DataBase.GetAudio("test_none"));
		Assert.Contains("存在相同id:test_hit", logs);
		Application.logMessageReceived += listen;
		Assert.Null(DataBase.itemdatas.GetValue("test_none"));
		Application.logMessageReceived -= listen;
		Assert.Contains("没有找到id:test_none", logs);
	}

	[Fact]
	public void LevelValuesAndSoundNames()
	{
		Assert.Equal(20f, GameGlobalConstant.GetLevelVal(PropertyType.HP));
		Assert.Equal(0.16f, GameGlobalConstant.GetLevelVal(PropertyType.MoveSpeed));
		Assert.Equal(3f, GameGlobalConstant.GetLevelVal(PropertyType.Stamina));
		var names = new AudioName();
		// Only the prefixes of WeaponAttack and FootSand are fixed, while Click must match
		// exactly.
		Assert.StartsWith("weapon_wind", names.WeaponAttack());
		Assert.StartsWith("foot_sand", names.FootSand());
		Assert.Equal("click", names.Click());
	}

	[Fact]
	public void DesRoundTripsWithItsKeyAndCutsTexts()
	{
		string secret = DES.Encode("hello, 世界", "k3y!");
		Assert.NotEqual("hello, 世界", secret);
		Assert.Equal("hello, 世界", DES.Decode(secret, "k3y!"));
		// The three-character key throws while the four-character key round-trips, so key length
		// is a precondition of Encode.
		Assert.ThrowsAny<System.Exception>(() => DES.Encode("hello", "key"));
		// Text longer than the limit is cut to that many characters plus the suffix, and text
		// within the limit, mixed-script included, comes back unchanged with no suffix.
		Assert.Equal("abc...", DES.GetSubString("abcdefgh", 3, "..."));
		Assert.Equal("abc", DES.GetSubString("abc", 5, "..."));
		Assert.Equal("a中", DES.GetSubString("a中", 4, "..."));
	}

	static UIItemGrid Grid(string name)
	{
		return Scenes.Make<UIItemGrid>(name, null);
	}

	/// <summary>MainData, the base_item prefab in Resources, and two slots.</summary>
	static UIItemGrid[] Inventory()
	{
		Engine.Reset();
		Scenes.Make("MainData").AddComponent<MainData>().tag = "MainData";
		var prefab = Scenes.Make("base_item");
		// The icon, count and count-back children are wired into the prefab; 139 then checks that
		// the spawned copy points at its own Icon child, not the prefab's.
		var performace = prefab.AddComponent<UIItemPerformace>();
		performace.CurImage = Scenes.Make<Image>("Icon", prefab.transform);
		performace.ItemCount = Scenes.Make<Text>("Count", prefab.transform);
		performace.itemcountback = Scenes.Make<Image>("CountBack", prefab.transform);
		Resources.Place("Preferbs/UI/base_item", prefab);
		var grids = new[] { Grid("Slot0"), Grid("Slot1") };
		// Moving the second slot off the origin lets 151 tell a return to the slot apart from a
		// reset to zero.
		grids[1].transform.position = new Vector3(100, 0, 0);
		return grids;
	}

	[Fact]
	public void SlotHoldsACopyOfTheItemThatFollowsTheMouseWhilePicked()
	{
		UIItemGrid slot = Inventory()[1];
		var item = new ItemData();
		slot.CreatPerformace(item);
		var shown = slot.transform.GetChild(0).GetComponent<UIItemPerformace>();
		Assert.Same(item, shown.CurItem);
		Assert.Same(shown.transform.GetChild(0).GetComponent<Image>(), shown.CurImage);
		Engine.Tick();
		// A fresh ItemData leaves the count text hidden after one tick.
		Assert.False(shown.ItemCount.gameObject.activeSelf);

		// A press with no lastPress picks the slot, and from then on each tick moves the copy to
		// Input.mousePosition.
		slot.OnPointerDown(new PointerEventData());
		Input.mousePosition = new Vector3(300, 200, 0);
		Engine.Tick();
		Assert.True(slot.Picked);
		Assert.Equal(Input.mousePosition, shown.transform.position);
		// A right mouse press drops the item, and within two ticks the copy is back at the slot's
		// (100, 0, 0).
		Input.PressKey(KeyCode.Mouse1);
		Engine.Tick(2);
		Assert.False(slot.Picked);
		Assert.Equal(slot.transform.position, shown.transform.position);
	}

	[Fact]
	public void PressAfterAnotherPickedSlotRelatesTheTwo()
	{
		UIItemGrid[] grids = Inventory();
		int fresh = 0;
		foreach (var grid in grids)
		{
			grid.CreatPerformace(new ItemData());
			grid.freshgridlist = () => fresh++;
		}
		grids[0].OnPointerDown(new PointerEventData());
		// Pressing the second slot with the picked first slot as lastPress relates the two:
		// freshgridlist fires twice across both slots and neither stays picked.
		grids[1].OnPointerDown(new PointerEventData { lastPress = grids[0].gameObject });
		Assert.Equal(2, fresh);
		Assert.False(grids[0].Picked);
		Assert.False(grids[1].Picked);
	}

	[Fact]
	public void EmptiedSlotCannotStayPickedAndChosenSlotReportsItsIndex()
	{
		UIItemGrid slot = Inventory()[0];
		slot.CreatPerformace(new ItemData());
		// Passing null empties the slot, and the child is gone after one tick; a later press still
		// picks it, but the next tick drops the pick because nothing is held.
		slot.CreatPerformace(null);
		Engine.Tick();
		Assert.Equal(0, slot.transform.childCount);
		slot.OnPointerDown(new PointerEventData { lastPress = Scenes.Make("Elsewhere") });
		Assert.True(slot.Picked);
		Engine.Tick();
		Assert.False(slot.Picked);

		int chosen = -1;
		// In chosen mode a press reports the index given to Init, here 5, through chosengrid.
		slot.ctype = GridClickType.chosen;
		slot.chosengrid = index => chosen = index;
		slot.Init(5);
		slot.OnPointerDown(new PointerEventData());
		Assert.Equal(5, chosen);
	}

	[Fact]
	public void LocationMovesToTheMouseAndBack()
	{
		Engine.Reset();
		var location = Scenes.Make<UILocation>("Location", null);
		Input.mousePosition = new Vector3(40, 30, 0);
		location.MousePose();
		Assert.Equal(Input.mousePosition, location.transform.position);
		// OriPos brings the widget back to the origin, where Scenes.Make created it.
		location.OriPos();
		Assert.Equal(Vector3.zero, location.transform.position);
	}
}
