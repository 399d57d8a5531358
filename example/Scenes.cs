// The game's scenes, built as the Unity scenes would hold them: one builder per build index
// (0 splash, 1 menu, 2-6 race). Art is blank placeholders; prices, speeds and names are plain
// scene data.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Scenes
{
	// Speeds of each team's own horse (child 0) and of the four rivals in every team.
	static readonly float[] PlayerSpeeds = { 16.5f, 17.5f, 18f, 19.5f, 20f };
	/// <summary>
	/// Rival i of a team is horse i+1, so the rivals run at 19, 18, 17 and 15 in every team, while
	/// the team's own horse runs at its PlayerSpeeds entry.
	/// </summary>
	static readonly float[] RivalSpeeds = { 19f, 18f, 17f, 15f };
	const int WaypointCount = 20;
	const float TrackRadius = 20f;

	// Starts the game as the engine would: scene 0, then frames until the menu is up.
	public static void StartGame()
	{
		Engine.Builders[0] = Splash;
		Engine.Builders[1] = Menu;
		for (int i = 2; i <= 6; i++) { Engine.Builders[i] = Race; }
		// Restart clears objects, coroutines and the clock first, so the game starts from nothing
		// even if it ran before.
		Engine.Restart();
		Engine.LoadScene(0);
		// LoadScene sets loadedLevel, and a pending load is applied at the end of a frame, so
		// frames run until something in the splash scene loads build index 1.
		while (Application.loadedLevel != 1) { Engine.Frame(); }
		// One more second, 30 frames of 1/30 second, lets the menu's scripts run Start and their
		// first updates.
		Engine.Run(1f);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// Parenting comes before the position, so x, y and z are local to parent.
		if (parent != null) { go.transform.SetParent(parent.transform); }
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Gives the named fields of the script (with no names: every empty one) an object of its
	// own under parent, named after the field: a GameObject, a Transform, an engine component on
	// its own object, or a placeholder sprite.
	static void Fill(Component script, GameObject parent, params string[] names)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// With names, only the listed fields are filled; without, only fields still null, so a
			// named call followed by an unnamed one fills the rest and keeps the first ones.
			if (names.Length > 0 ? Array.IndexOf(names, field.Name) < 0 : field.GetValue(script) != null) { continue; }
			Type type = field.FieldType;
			if (type == typeof(Sprite)) { field.SetValue(script, new Sprite(field.Name)); }
			else if (type == typeof(GameObject)) { field.SetValue(script, Make(field.Name, parent)); }
			else if (type == typeof(Transform)) { field.SetValue(script, Make(field.Name, parent).transform); }
			else if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
			{
				// The field's type is known only at run time, so AddComponent<T> is closed over it
				// by reflection and called on a new object named after the field.
				field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Make(field.Name, parent), null));
			}
		}
	}

	static void Splash()
	{
		GameObject root = Make("FirstScript");
		FirstScript first = root.AddComponent<FirstScript>();
		first.SettingScreen = Make("SettingScreen", root);
		first.StoreScreen = Make("StoreScreen", root);
		// These four go under SettingScreen so they hide with the panel; the next call puts every
		// remaining empty field under root.
		Fill(first, first.SettingScreen, "SS_SoundText", "SS_MusicText", "SS_ButtonBtn", "SS_AccelerometerBtn");
		Fill(first, root);
		// LoadingScreen exists only after the Fill above; it starts opaque black.
		first.LoadingScreen.color = new Color(0, 0, 0, 1);
		first.SS_ControllerBtnSelectColor = new Color(0, 1, 0);
		first.SS_ControllerBtnDSelectColor = new Color(0.5f, 0.5f, 0.5f);
		GameObject horses = Make("Horses", root);
		for (int i = 1; i <= 5; i++)
		{
			first.HorseTexture.Add(Make("Horse" + i, horses));
			first.JockyTexture.Add(new Texture("Jockey" + i));
		}
		first.AllHorsesNames.AddRange(new[] { "Thunder", "Blaze", "Storm", "Comet", "Shadow", "Spirit", "Arrow", "Flash" });
		// Its close fades back in after it hides the panel, so it sits outside the panel.
		Make("SettingScreenClose", root).AddComponent<SettingScreen>().FirstScriptIn = first;
		first.StoreScreen.AddComponent<StoreScreen>().FirstScriptIn = first;
		// Both panels start inactive; LoadScene wakes only active objects, so their scripts are
		// not woken with the scene.
		first.SettingScreen.SetActive(false);
		first.StoreScreen.SetActive(false);

		GameObject soundRoot = Make("SoundScripts");
		SoundScripts sounds = soundRoot.AddComponent<SoundScripts>();
		foreach (FieldInfo field in typeof(SoundScripts).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(AudioSource))
			{
				AudioSource source = Make(field.Name, soundRoot).AddComponent<AudioSource>();
				// Off, because AudioSource.EngineAwake starts any source that has playOnAwake set.
				source.playOnAwake = false;
				field.SetValue(sounds, source);
			}
			else if (field.FieldType == typeof(GameObject))
			{
				// One prefab per sound; the one-shot ones remove themselves.
				GameObject prefab = Make(field.Name);
				// Only these two field names loop; every other sound gets a RemoveSounds time of
				// 1.
				bool loops = field.Name == "AllHorseRun" || field.Name == "GamePlayBGSound";
				prefab.AddComponent<AudioSource>().loop = loops;
				if (!loops) { prefab.AddComponent<RemoveSounds>().RemoveSoundTime = 1f; }
				// Engine.Prefab takes the prefab out of the roots, so it is neither listed,
				// stepped nor woken.
				Engine.Prefab(prefab);
				field.SetValue(sounds, prefab);
			}
		}
		// Set after the loop above, which made this source with loop off.
		sounds.MainToplayAudio.loop = true;

		Make("AllAdsScript").AddComponent<AllAdsScript>();
	}

	static void Menu()
	{
		GameObject camera = Make("MainCamera", null, 0, 0, -6.5f);
		MainMenuScripts menu = camera.AddComponent<MainMenuScripts>();
		rotateCam turn = camera.AddComponent<rotateCam>();
		turn.speed1 = new Vector3(0, 15, 0);
		turn.speed2 = new Vector3(0, -15, 0);
		GameObject canvas = Make("Canvas");
		// Order matters: AllScreens 0 to 3 are main menu, player select, level select and name
		// screen, and the lines below pick them by index.
		foreach (string screen in new[] { "MainMenu", "PlayerSelect", "LevelSelect", "NameScreen" }) { menu.AllScreens.Add(Make(screen, canvas)); }
		GameObject playerSelect = menu.AllScreens[1], levelSelect = menu.AllScreens[2];
		Fill(menu, menu.AllScreens[0], "PS_CoinTxt2");
		Fill(menu, menu.AllScreens[3], "SN_InputText");
		Fill(menu, playerSelect, "SpeedFillImg", "StrengthFillImg", "DiffFillImg", "PS_Right", "PS_Left", "PS_BuyCoinsText", "PS_CoinTxt", "PS_Next", "PS_Buy",
			"Equip2", "Equip3", "Equip4", "Equip5", "Unlocked2", "Unlocked3", "Unlocked4", "Unlocked5");
		foreach (GameObject equip in new[] { menu.Equip2, menu.Equip3, menu.Equip4, menu.Equip5 }) { equip.SetActive(false); }
		GameObject cubes = Make("Cubes");
		menu.Cube1 = Make("Cube1", cubes, 0).transform;
		menu.Cube2 = Make("Cube2", cubes, 10).transform;
		menu.Cube3 = Make("Cube3", cubes, 20).transform;
		menu.Cube4 = Make("Cube4", cubes, 30).transform;
		menu.Cube5 = Make("Cube5", cubes, 40).transform;
		Fill(menu, Make("HorseModel"));
		menu.BuyHorseCoinsList = new List<int> { 0, 500, 1000, 1500, 2000 };
		Make("Banner").AddComponent<BannerAddddss>();

		LevelSelectScripts levels = levelSelect.AddComponent<LevelSelectScripts>();
		levels.BitCoinsList = new List<int> { 500, 1000, 1500, 2000 };
		for (int t = 1; t <= 5; t++)
		{
			levels.HighlightImg.Add(Make("Highlight" + t, levelSelect));
			levels.HighlightImg[t - 1].SetActive(false);
			GameObject panel = Make("LapPanel" + t, levelSelect);
			// Panels hide by zero scale, not SetActive, so they stay active; only track 1 shows at
			// start.
			panel.transform.localScale = t == 1 ? Vector3.one : Vector3.zero;
			levels.LapPanel.Add(panel);
			// Each panel holds its track's two lock fields, e.g. lock3_2 and lock3_3 for track 3.
			Fill(levels, panel, "lock" + t + "_2", "lock" + t + "_3");
			// Track 1 has no buy button or unlock image, so those lists hold tracks 2 to 5 at
			// index t-2: track 3 is index 1.
			if (t == 1) { continue; }
			levels.LS_BuyBtn.Add(Make("BuyTrack" + t, levelSelect));
			levels.UnlockImg.Add(Make("UnlockImg" + t, levelSelect));
			levels.LS_BuyBtn[t - 2].transform.localScale = Vector3.zero;
			levels.UnlockImg[t - 2].transform.localScale = Vector3.zero;
		}
		levels.LoadingObj = Make("Loading", levelSelect);
		Image bar = Make("Bar", levels.LoadingObj).AddComponent<Image>();
		bar.fillAmount = 0f;
		// The bar starts empty and is handed to SplashLoader; its parent stays inactive, so
		// neither is woken with the scene.
		levels.LoadingObj.AddComponent<SplashLoader>().Bar = bar;
		levels.LoadingObj.SetActive(false);
		Fill(levels, Make("Tracks", levelSelect));
	}

	static void Race()
	{
		PlaySceneController play = Make("PlaySceneController").AddComponent<PlaySceneController>();
		play.Camera1 = Make("Camera1", null, 0, 10, -15);
		play.SmoothCameraIn = play.Camera1.AddComponent<SmoothCamera2>();
		play.Camera2 = Make("Camera2", null, 0, 25, -5);
		play.SmoothCameraIn2 = play.Camera2.AddComponent<SmoothCamera2>();
		play.SmoothCameraIn2.defaultDistance = new Vector3(0, 25, -5);

		GameObject canvas = Make("Canvas");
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1280, 720);
		play.GP_PauseScreen = Make("GP_PauseScreen", canvas, 0, 720);
		play.GP_CongratulationsScreen = Make("GP_CongratulationsScreen", canvas, 0, 720);
		play.CS_TMPRankNameList = new List<Text>();
		play.CS_TMPRankNoTextList = new List<Text>();
		for (int i = 1; i <= 5; i++) { play.CS_TMPRankNameList.Add(Make("RankName" + i, play.GP_CongratulationsScreen).AddComponent<Text>()); }
		Fill(play, play.GP_CongratulationsScreen, "RankTxt", "ComplImg", "GP_Con_TotalLapNoText", "GP_Con_CollectCoinsText", "GP_Con_WinMatchCoinsText",
			"GP_Con_TotalCoinsText", "Comp_Time", "RankObj");
		play.StartLightMain = Make("StartLightMain", canvas);
		Fill(play, play.StartLightMain, "StartLight01", "StartLight02", "StartLight03");
		play.PauseBtn = Make("PauseBtn", canvas);
		play.PauseBtn.AddComponent<Button>();
		Fill(play, canvas);

		// The ring of waypoints starts and ends at the gates.
		GameObject track = Make("Track");
		for (int k = 0; k < WaypointCount; k++)
		{
			// Waypoint k lies at angle (k+1)·18° on a circle of radius 20 centred at (20, 0, 0)
			// through the origin: k = 0 is about (0.98, 0, 6.18), and k = 19, at 360°, is back at
			// (0, 0, 0).
			double angle = (k + 1) * 2 * Math.PI / WaypointCount;
			play.WaypointLap.Add(Make("Waypoint" + k, track, TrackRadius * (1 - (float)Math.Cos(angle)), 0, TrackRadius * (float)Math.Sin(angle)).transform);
		}
		// Coins sit at k = 2, 6, 10, 14 and 18, five in all, each midway between waypoints k and
		// k+1; k+1 is at most 19.
		for (int k = 2; k < WaypointCount; k += 4)
		{
			Vector3 middle = (play.WaypointLap[k].position + play.WaypointLap[k + 1].position) / 2f;
			GameObject coin = Make("Coin" + k, track, middle.x, middle.y, middle.z);
			// The tag is what HorseScripts.OnTriggerEnter tests; the trigger flag makes
			// Physics.Step send OnTriggerEnter, and radii of 1 each give contact within 2 units.
			coin.tag = "Coin";
			Collider collider = coin.AddComponent<Collider>();
			collider.isTrigger = true;
			collider.radius = 1f;
			play.AllCoins.Add(coin);
		}
		for (int t = 1; t <= 5; t++) { play.TrackSelect.Add(Make("Track" + t, track)); }

		// Index t of these arrays is team t's list, the same order HorseScripts uses to find its
		// rank text.
		List<HorseScripts>[] teams = { play.AllHorseScripts, play.AllHorseScripts1, play.AllHorseScripts2, play.AllHorseScripts3, play.AllHorseScripts4 };
		List<Rigidbody>[] bodies = { play.AllHorsesRigi, play.AllHorsesRigi1, play.AllHorsesRigi2, play.AllHorsesRigi3, play.AllHorsesRigi4 };
		List<TextMesh>[] ranks = { play.AllHorseRankTextList, play.AllHorseRankTextList1, play.AllHorseRankTextList2, play.AllHorseRankTextList3, play.AllHorseRankTextList4 };
		GameObject gates = Make("Gates");
		for (int t = 0; t < 5; t++)
		{
			GameObject team = Make("Team" + (t + 1));
			play.MainAnimal.Add(team);
			play.BoosterBtn.Add(Make("BoosterBtn" + (t + 1), canvas));
			// Door pair t flanks x = (t-2)·3, e.g. -7.5 and -4.5 around -6 for t = 0, the lane of
			// horse h = 0 in every team, 2 units ahead of the horses at z -3.
			play.LeftHDoors.Add(Make("LeftHDoor" + (t + 1), gates, (t - 2) * 3f - 1.5f, 0, -1));
			play.RightHDoors.Add(Make("RightHDoor" + (t + 1), gates, (t - 2) * 3f + 1.5f, 0, -1));
			for (int h = 0; h < 5; h++)
			{
				// Child 0 is the team's own horse; the five stand 3 apart, from x -6 to 6.
				GameObject horse = Make("Horse" + (t + 1) + "_" + (h + 1), team, (h - 2) * 3f, 0, -3);
				HorseScripts script = horse.AddComponent<HorseScripts>();
				script.Speed = h == 0 ? PlayerSpeeds[t] : RivalSpeeds[h - 1];
				script.HorseAnim = horse.AddComponent<Animator>();
				bodies[t].Add(horse.AddComponent<Rigidbody>());
				horse.AddComponent<Collider>().radius = 1f;
				horse.AddComponent<HorseFootSound>();
				ranks[t].Add(Make("Rank", horse, 0, 3).AddComponent<TextMesh>());
				teams[t].Add(script);
			}
			// The minimap arrow sits under child 0, the team's own horse, and its Cars field
			// points at that horse.
			Make("MiniMapArrow", team.transform.GetChild(0).gameObject).AddComponent<MiniMapCarsArrow>().Cars = team.transform.GetChild(0);
		}

		// A camera that follows would undo its turn, so it has an object of its own.
		Make("LookAroundCamera", null, 0, 15, -20).AddComponent<SmothMoveCam>();
		GameObject truck = Make("Truck", null, 40, 0, 10);
		NavMeshAgent agent = truck.AddComponent<NavMeshAgent>();
		agent.speed = 5f;
		// At speed 5 the agent stops 0.5 short of a destination: a 20-unit leg, such as the
		// truck's start to TruckPoint1, covers 19.5 units in 3.9 seconds.
		agent.stoppingDistance = 0.5f;
		MoveTruck moveTruck = truck.AddComponent<MoveTruck>();
		moveTruck.Move1_1 = Make("TruckPoint1", null, 40, 0, 30).transform;
		moveTruck.Move1_2 = Make("TruckPoint2", null, 60, 0, 30).transform;
		GameObject water = Make("Water", null, 20, -1, 20);
		Material waterMaterial = new Material { name = "Water" };
		waterMaterial.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
		waterMaterial.SetFloat("_WaveScale", 0.12f);
		water.AddComponent<Renderer>().sharedMaterial = waterMaterial;
		water.AddComponent<WaterBasic>();
		Make("FPS").AddComponent<FPS>();
		Make("mainmenuAdd").AddComponent<mainmenuAdd>();
	}
}
