// The host's part: builds in code the objects that the scenes' .unity files would hold, with the
// Inspector fields set as the scene would set them before Awake.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>A new object under parent; inactive ones wait for their fields before Awake.</summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true, float y = 0)
	{
		// Every object gets a RectTransform. This lets the builders below cast transform to
		// RectTransform to size the tip and the panels.
		var go = new GameObject(name, typeof(RectTransform));
		// Activity is set before anything else. An inactive object holds its components' Awake
		// until SetActive(true), so callers can fill Inspector fields first.
		go.SetActive(active);
		go.transform.SetParent(parent);
		// Local y is relative to the parent. With no parent, it is the world height.
		go.transform.localPosition = new Vector3(0, y, 0);
		return go;
	}

	public static T Make<T>(string name, Transform parent) where T : Component
	{
		// The new object is active itself. Under an active parent its component wakes inside
		// AddComponent, before the caller sets any fields. Under an inactive parent (the weapon
		// slot, tip or map panel), it waits.
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Handles to the battle's objects, so the runner can drive them and print them.
	/// </summary>
	public class Battle
	{
		public BaseMapController map;
		public Human hero;
		public List<Human> units = new List<Human>();
		public Weapon dagger, sword;
		public ConsumeUnit potion;
		public MainController mainCtrl;
		public SkillCtrlLayout skillCtrl;
		public uiMain ui;
		public WeaponUIHandler weaponUI;
		public TipLayout tip;
		public Text fps;
		public SmoothCamera smoothCamera;
	}

	/// <summary>
	/// The object stays inactive while its parts are added and playerId is set. Unit.Awake can then
	/// fetch the Animator, set HP to maxHP and build the FSM, and Human.Awake can make the roll and
	/// change skills.
	/// </summary>
	public static Human MakeHuman(string name, Transform parent, int playerId, Vector3 position, bool withAI = true)
	{
		var go = Make(name, parent, false);
		// A world position, which replaces Make's local y of zero.
		go.transform.position = position;
		go.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		go.AddComponent<Animator>();
		go.AddComponent<Rigidbody>();
		var human = go.AddComponent<Human>();
		human.playerId = playerId;
		// When withAI is false, only UnitAI is left out. The FSM, skills and physics parts are the
		// same.
		if (withAI)
			go.AddComponent<UnitAI>();
		go.SetActive(true);
		return human;
	}

	public static T MakeItem<T>(string name, Transform parent, Vector3 position) where T : ItemUnit
	{
		var item = Make<T>(name, parent);
		item.transform.position = position;
		return item;
	}

	/// <summary>
	/// GameLayer with patrol points, a weapon holder and an item holder; the hero's team
	/// (playerId 1) under PlayerRoles and the other team (playerId 0) under EnemyRoles; the HUD and
	/// a camera following the hero.
	/// </summary>
	public static Battle BuildBattle(bool withAI = true)
	{
		// Reset comes before any object of this scene is made.
		Engine.Reset();
		var scene = new Battle();
		var gameLayer = Make("GameLayer");
		// BaseMapController.Awake stores this object as the static instance that GetItemUnitsTr
		// reads.
		scene.map = gameLayer.AddComponent<BaseMapController>();
		// The four corners of a 16 by 16 square centred on the origin, listed in order around it.
		scene.map.patrolPoints = new List<Vector3> { new Vector3(-8, 0, -8), new Vector3(8, 0, -8), new Vector3(8, 0, 8), new Vector3(-8, 0, 8) };
		scene.map.weaponsTr = Make("Weapons", gameLayer.transform).transform;
		scene.map.itemUnitsTr = Make("Items", gameLayer.transform).transform;
		var playerRoles = Make("PlayerRoles", gameLayer.transform).transform;
		var enemyRoles = Make("EnemyRoles", gameLayer.transform).transform;

		// Team 1 starts at z = -6 and team 0 at z = 6, twelve apart. The first dagger (z = -3) and
		// sword (z = 3) lie between the teams.
		scene.hero = MakeHuman("Hero", playerRoles, 1, new Vector3(0, 0, -6), withAI);
		// Added after MakeHuman activated the hero. The camera's role field below reads this
		// component.
		scene.hero.gameObject.AddComponent<RoleController>();
		scene.units.Add(scene.hero);
		scene.units.Add(MakeHuman("Knight", playerRoles, 1, new Vector3(3, 0, -6), withAI));
		scene.units.Add(MakeHuman("Bandit", enemyRoles, 0, new Vector3(0, 0, 6), withAI));
		scene.units.Add(MakeHuman("Raider", enemyRoles, 0, new Vector3(-3, 0, 6), withAI));

		scene.dagger = MakeItem<Weapon>("Dagger", scene.map.weaponsTr, new Vector3(0, 0, -3));
		// The dagger gets range 5 and the sprint skill. The sword's range is not set here, so it
		// keeps Weapon's default.
		scene.dagger.skill = SkillEnum.SkillSprint;
		scene.dagger.attackRange = 5f;
		scene.sword = MakeItem<Weapon>("Sword", scene.map.weaponsTr, new Vector3(0, 0, 3));
		scene.sword.skill = SkillEnum.AttackSingleNormal;
		// The spare weapons share their names with the first pair. A human holding both slots can
		// then swap the in-hand weapon for a spare of the same name.
		MakeItem<Weapon>("Sword", scene.map.weaponsTr, new Vector3(4, 0, -2)).skill = SkillEnum.AttackSingleNormal;
		MakeItem<Weapon>("Dagger", scene.map.weaponsTr, new Vector3(-4, 0, 2)).skill = SkillEnum.SkillSprint;
		scene.potion = MakeItem<ConsumeUnit>("Potion", scene.map.itemUnitsTr, new Vector3(6, 0, 0));

		var mainUI = Make("MainUI");
		mainUI.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
		scene.mainCtrl = mainUI.AddComponent<MainController>();
		// Set before the HUD parts below, which are given mainCtrl.
		scene.mainCtrl.hero = scene.hero;

		scene.skillCtrl = mainUI.AddComponent<SkillCtrlLayout>();
		scene.skillCtrl.mainCtrl = scene.mainCtrl;
		scene.skillCtrl.attackCoolText = Make<Text>("AttackCool", mainUI.transform);
		scene.skillCtrl.rollCoolText = Make<Text>("RollCool", mainUI.transform);
		scene.skillCtrl.changeCoolText = Make<Text>("ChangeCool", mainUI.transform);
		scene.skillCtrl.attackCoolBaffle = Make("AttackBaffle", mainUI.transform);
		scene.skillCtrl.rollCoolBaffle = Make("RollBaffle", mainUI.transform);
		scene.skillCtrl.changeCoolBaffle = Make("ChangeBaffle", mainUI.transform);
		scene.skillCtrl.btnChangeWeapon = Make("BtnChangeWeapon", mainUI.transform);

		// Made inactive so WeaponUIHandler's Awake waits until text and lockUI are set. The
		// SetActive(true) call then wakes it.
		var weaponSlot = Make("WeaponSlot", mainUI.transform, false);
		scene.weaponUI = weaponSlot.AddComponent<WeaponUIHandler>();
		scene.weaponUI.text = Make<Text>("Name", weaponSlot.transform);
		scene.weaponUI.lockUI = Make<Image>("Lock", weaponSlot.transform);
		weaponSlot.SetActive(true);

		scene.ui = mainUI.AddComponent<uiMain>();
		scene.ui.mainCtl = scene.mainCtrl;
		scene.ui.package = Make<Package>("Package", mainUI.transform);
		scene.ui.results = Make<ResultHandler>("Results", mainUI.transform);
		scene.ui.lastCount = Make<Text>("LastCount", mainUI.transform);
		scene.ui.weapons = new[] { scene.weaponUI };

		// The tip starts 100 above the build-time Screen.height. Its 1920 by 100 size matches the
		// reference width.
		var tip = Make("Tip", mainUI.transform, false, Screen.height + 100);
		((RectTransform)tip.transform).sizeDelta = new Vector2(1920, 100);
		scene.tip = tip.AddComponent<TipLayout>();
		scene.tip.textTip = Make<Text>("TipText", tip.transform);
		tip.SetActive(true);

		scene.fps = Make<Text>("FPS", mainUI.transform);
		scene.fps.gameObject.AddComponent<TestFuncView>();

		// The camera starts inactive at height 9.5, pitched 45 degrees down. It wakes only after
		// mainCam, camShaker and role are set.
		var cam = Make("Main Camera", null, false, 9.5f);
		scene.smoothCamera = cam.AddComponent<SmoothCamera>();
		scene.smoothCamera.mainCam = cam.AddComponent<Camera>();
		scene.smoothCamera.camShaker = cam.AddComponent<CameraShaker>();
		// The role is the RoleController added to the hero above. Without that component, this
		// would be null.
		scene.smoothCamera.role = scene.hero.GetComponent<RoleController>();
		cam.transform.localRotation = Quaternion.Euler(45, 0, 0);
		cam.SetActive(true);
		return scene;
	}

	/// <summary>
	/// Handles to the start screen's controller, shop panel, map panel and skill row.
	/// </summary>
	public class Start
	{
		public StartController startCtrl;
		public StartBaseLayout shop;
		public StartMapLayout mapLayout;
		public StartSkillHandler skillRow;
	}

	/// <summary>StartUI with the balance, the shop panel, the map panel and a skill row.</summary>
	public static Start BuildStart()
	{
		Engine.Reset();
		var scene = new Start();
		var startUI = Make("StartUI");
		startUI.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);

		scene.startCtrl = startUI.AddComponent<StartController>();
		scene.startCtrl.textCoin = Make<Text>("Coin", startUI.transform);
		scene.startCtrl.textCrystal = Make<Text>("Crystal", startUI.transform);

		// Each panel begins at y = Screen.height, one screen above the origin, and wakes only
		// after its size and fields are set.
		var shop = Make("ShopPanel", startUI.transform, false, Screen.height);
		((RectTransform)shop.transform).sizeDelta = new Vector2(1920, 1080);
		scene.shop = shop.AddComponent<StartBaseLayout>();
		shop.SetActive(true);
		// Hooked up after the shop wakes. StartController reads it only in OnShopClick.
		scene.startCtrl.shopLayout = scene.shop;

		var map = Make("MapPanel", startUI.transform, false, Screen.height);
		((RectTransform)map.transform).sizeDelta = new Vector2(1920, 1080);
		scene.mapLayout = map.AddComponent<StartMapLayout>();
		scene.mapLayout.panel = Make("Inner", map.transform).transform;
		scene.mapLayout.textContent = Make<Text>("Content", map.transform);
		scene.mapLayout.textCoin = Make<Text>("Cost", map.transform);
		scene.mapLayout.textScore = Make<Text>("Score", map.transform);
		scene.mapLayout.textTip = Make<Text>("Tip", map.transform);
		// scoreTr is the Score text's own transform.
		scene.mapLayout.scoreTr = scene.mapLayout.textScore.transform;
		scene.mapLayout.startCtrl = scene.startCtrl;
		map.SetActive(true);

		// The row is active from the start. Its texts stay empty until Init fills them.
		scene.skillRow = Make<StartSkillHandler>("SkillRow", startUI.transform);
		scene.skillRow.sName = Make<Text>("Name", scene.skillRow.transform);
		scene.skillRow.sLevel = Make<Text>("Level", scene.skillRow.transform);
		scene.skillRow.sDes = Make<Text>("Des", scene.skillRow.transform);
		scene.skillRow.coin = Make<Text>("Coin", scene.skillRow.transform);
		scene.skillRow.crystal = Make<Text>("Crystal", scene.skillRow.transform);
		scene.skillRow.coinObj = Make("CoinIcon", scene.skillRow.transform);
		scene.skillRow.cryObj = Make("CrystalIcon", scene.skillRow.transform);
		scene.skillRow.sButton = Make<Button>("Upgrade", scene.skillRow.transform);
		return scene;
	}
}
