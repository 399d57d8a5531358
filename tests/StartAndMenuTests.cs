// Jobs 1-11: the first start, the settings, the store and the menu screens up to the race.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartAndMenuTests
{
	[Fact]
	public void FirstStartSeedsTheDefaultsPlaysTheMusicAndLoadsTheMenu()
	{
		Play.Start();
		// A first start must end on scene index 1.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		// Only the first horse is open by default, and the same holds for tracks.
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("Horse" + i)));
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("Track" + i)));
		// Each of the five tracks starts with mode 1 open and modes 2 and 3 closed.
		Assert.All(Enumerable.Range(1, 5), t => Assert.Equal(new[] { 1, 0, 0 }, Enumerable.Range(1, 3).Select(m => PlayerPrefs.GetInt("Mode" + t + "_" + m))));
		// A value of 0 for Sound and Music means on, as the settings test shows, so a fresh start
		// plays with sound.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("GameControll") });
		Assert.True(PlayerPrefs.HasKey("PlayerName"));
		Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
		Assert.True(SoundScripts.Instance.MainToplayAudio.isPlaying);
	}

	[Fact]
	public void SavedProgressIsNeverOverwritten()
	{
		Play.Start(() => { PlayerPrefs.SetInt("Coins", 7); PlayerPrefs.SetInt("Horse2", 1); PlayerPrefs.SetInt("Track1", 0); PlayerPrefs.SetInt("Mode3_3", 1); PlayerPrefs.SetInt("GameControll", 1); });
		// Every preset value survives, including Track1 = 0, so seeding never rewrites a key that
		// already exists.
		Assert.Equal(new[] { 7, 1, 0, 1, 1 }, new[] { "Coins", "Horse2", "Track1", "Mode3_3", "GameControll" }.Select(PlayerPrefs.GetInt));
		// Keys left unset, such as Horse3, are still created.
		Assert.True(PlayerPrefs.HasKey("Horse3"));
	}

	[Fact]
	public void TheFirstRunAsksTheNameAndTheNameRacesAsThePlayers()
	{
		Play.Start();
		MainMenuScripts menu = MainMenuScripts.Instance;
		Assert.Equal("NameScreen", Play.Shown());
		Play.Get<Text>("SN_InputText").text = "Ann";
		menu.SN_OKBtnFunc();
		// One frame lets the name screen hand over to the main menu before the checks.
		Engine.Frame();
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal("MainMenu", Play.Shown());
		// The saved name becomes the player's horse name, at index 0, in the race.
		Assert.Equal("Ann", Play.Race().AllHorseScripts[0].HorsesNames);
	}

	[Fact]
	public void SettingsShowSaveAndApplyTheChoicesAndBothCloseButtonsClose()
	{
		Play.Named();
		FirstScript first = FirstScript.Instance;
		MainMenuScripts.Instance.MM_SettingBtnFunc();
		// The settings screen opens only after a delay, so the test waits 1.1 seconds.
		Engine.Run(1.1f);
		Assert.True(first.SettingScreen.activeSelf);
		Assert.Equal(("ON", "ON"), (first.SS_SoundText.text, first.SS_MusicText.text));
		Assert.Equal(first.SS_ControllerBtnSelectColor, first.SS_ButtonBtn.color);

		first.SS_SoundBtnFunc();
		first.SS_MusicBtnFunc();
		first.SS_AccelerometerBtnFunc();
		Assert.Equal(("OFF", "OFF"), (first.SS_SoundText.text, first.SS_MusicText.text));
		// Each toggle stores 1, so the meaning of the flags is: Sound and Music 1 = off,
		// GameControll 1 = accelerometer.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Sound", "Music", "GameControll" }.Select(PlayerPrefs.GetInt));
		Assert.False(GlobalData.isSound);
		Assert.True(SoundScripts.Instance.MainToplayAudio.mute);
		// The selected colour moves from the button control to the accelerometer control.
		Assert.Equal((first.SS_ControllerBtnDSelectColor, first.SS_ControllerBtnSelectColor), (first.SS_ButtonBtn.color, first.SS_AccelerometerBtn.color));

		first.SS_MusicBtnFunc();
		first.SS_ButtonBtnFunc();
		Assert.False(SoundScripts.Instance.MainToplayAudio.mute);
		// Choosing the button control stores 0 again.
		Assert.Equal(0, PlayerPrefs.GetInt("GameControll"));
		first.SS_CloseBtnFunc();
		Assert.False(first.SettingScreen.activeSelf);

		first.SettingScreen.SetActive(true);
		// The second close path goes through the SettingScreen component, so it needs time for the
		// screen to hide and the loading overlay to fade to alpha 0 or below.
		Play.Get<SettingScreen>("SettingScreenClose").SS_CloseBtnFunc();
		Engine.Run(1.5f);
		Assert.False(first.SettingScreen.activeSelf);
		Assert.True(first.LoadingScreen.color.a <= 0);
	}

	[Fact]
	public void SavedSoundAndMusicChoicesHoldAfterARestart()
	{
		Play.Named(() => { PlayerPrefs.SetInt("Sound", 1); PlayerPrefs.SetInt("Music", 1); });
		// Saved 1 values switch both global flags off at start-up and mute the music.
		Assert.False(GlobalData.isSound);
		Assert.False(GlobalData.isMusic);
		Assert.True(SoundScripts.Instance.MainToplayAudio.mute);
		FirstScript.Instance.ResetSettingScreenFunc();
		Assert.Equal(("OFF", "OFF"), (FirstScript.Instance.SS_SoundText.text, FirstScript.Instance.SS_MusicText.text));
		MainMenuScripts.Instance.MM_PlayBtnFunc();
		// With sound off, a button press makes no click clone.
		Assert.Null(GameObject.Find("BtnClick(Clone)"));
	}

	[Fact]
	public void TheStoreAddsCoinsClosesAndShowsTheVideoOnlyOnline()
	{
		Play.Named();
		MainMenuScripts.Instance.MM_StoreBtnBtnFunc();
		Engine.Run(1.1f);
		GameObject store = FirstScript.Instance.StoreScreen;
		Assert.True(store.activeSelf);
		StoreScreen screen = store.GetComponent<StoreScreen>();
		screen.SS_BuyCoinsFunc(500);
		// 1000 starting coins plus 500 gives 1500.
		Assert.Equal(1500, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("would show a rewarded video", Play.Output(screen.videoAdd));
		Application.internetReachability = NetworkReachability.NotReachable;
		string offline = Play.Output(screen.videoAdd);
		Assert.Contains("No InternetConnection", offline);
		// Offline, the video button reports no connection and writes no ad line.
		Assert.DoesNotContain("Ads:", offline);
		screen.SS_CloseBtnFunc();
		Engine.Run(0.2f);
		Assert.False(store.activeSelf);
	}

	[Fact]
	public void TheMainMenuShowsTheCoinsTheAdsAndMoreGames()
	{
		string start = Play.Output(() => Play.Named());
		Assert.Contains("would show a banner", start);
		Assert.Contains("would show an interstitial", start);
		Assert.Equal("MainMenu", Play.Shown());
		PlayerPrefs.SetInt("Coins", 1234);
		Engine.Frame();
		// The coin label reads PlayerPrefs again within one frame, so outside changes show up.
		Assert.Equal("1234", Play.Get<Text>("PS_CoinTxt2").text);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.TheAnimalRacing", Play.Output(MainMenuScripts.Instance.OnMore));
	}

	[Fact]
	public void HorseSelectStepsTheHorseWithItsCameraStatsJockeyPriceArrowsAndBadges()
	{
		Play.Named(() => PlayerPrefs.SetInt("Horse3", 1));
		MainMenuScripts menu = MainMenuScripts.Instance;
		menu.MM_PlayBtnFunc();
		Engine.Frame();
		Assert.Equal((false, true), (menu.PS_Left.interactable, menu.PS_Right.interactable));
		// On the first horse, left is disabled and right enabled, and the speed bar shows 0.52.
		Assert.Equal(0.52f, menu.SpeedFillImg.fillAmount);

		menu.PS_RightFunc();
		Engine.Run(2f);
		Assert.Equal((1, 1), (GlobalData.iHorseNo, menu.moveIndx));
		// One step right, after 2 seconds of movement, puts index 1 in place, with the menu camera
		// at x = 10.
		Assert.Equal(10f, menu.transform.position.x, 1);
		Assert.Equal((0.75f, 0.83f, 0.6f), (menu.SpeedFillImg.fillAmount, menu.StrengthFillImg.fillAmount, menu.DiffFillImg.fillAmount));
		Assert.Equal("Jockey2", menu.Jockey_Body.material.mainTexture.name);
		// Horse2 is still locked, so Next is hidden and Buy shows the price of 500.
		Assert.Equal((false, true, "500"), (menu.PS_Next.activeSelf, menu.PS_Buy.activeSelf, menu.PS_BuyCoinsText.text));

		menu.PS_RightFunc();
		// Horse3 was unlocked in setup, so Next shows and the price text clears.
		Assert.Equal((true, false, ""), (menu.PS_Next.activeSelf, menu.PS_Buy.activeSelf, menu.PS_BuyCoinsText.text));
		menu.PS_RightFunc();
		menu.PS_RightFunc();
		// Two more steps reach the last of the five horses, which turns the arrow states around.
		Assert.Equal((true, false), (menu.PS_Left.interactable, menu.PS_Right.interactable));

		menu.AnimalSelection(3);
		menu.AnimalSelection(2);
		Assert.Equal((true, false), (menu.Equip3.activeSelf, menu.Unlocked3.activeSelf));
		// After horse 3 and then horse 2 are chosen, horse 3 keeps the equip badge and horse 2
		// shows its unlocked badge.
		Assert.Equal((false, true), (menu.Equip2.activeSelf, menu.Unlocked2.activeSelf));
	}

	[Fact]
	public void BuyingAHorseTakesTheWholePriceAndOneCoinShortOpensTheStore()
	{
		Play.Named(() => PlayerPrefs.SetInt("Coins", 999));
		MainMenuScripts menu = MainMenuScripts.Instance;
		menu.PS_RightFunc();
		menu.PS_RightFunc();
		menu.PS_BuyBtnFunc();
		// With 999 coins the store opens only after a delay, and neither coins nor Horse3 change.
		Assert.False(FirstScript.Instance.StoreScreen.activeSelf);
		Engine.Run(1.1f);
		Assert.True(FirstScript.Instance.StoreScreen.activeSelf);
		Assert.Equal((999, 0), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Horse3")));

		FirstScript.Instance.StoreScreen.GetComponent<StoreScreen>().SS_BuyCoinsFunc(1);
		menu.PS_BuyBtnFunc();
		// One more coin makes exactly 1000, and buying uses all of it, leaving 0 coins.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Horse3")));
		Assert.True(menu.PS_Next.activeSelf);

		FirstScript.Instance.StoreScreen.SetActive(false);
		menu.BuyBtn();
		// BuyBtn opens the store at once, with no wait.
		Assert.True(FirstScript.Instance.StoreScreen.activeSelf);
	}

	[Fact]
	public void PlayNextAndBothBackButtonsMoveBetweenTheScreens()
	{
		Play.Named();
		MainMenuScripts menu = MainMenuScripts.Instance;
		menu.MM_PlayBtnFunc();
		Engine.Frame();
		Assert.Equal("PlayerSelect", Play.Shown());
		// Pressing Next on horse select also shows an interstitial ad.
		Assert.Contains("would show an interstitial", Play.Output(() => { menu.PS_NextBtnFunc(); Engine.Frame(); }));
		Assert.Equal("LevelSelect", Play.Shown());
		menu.LS_BackBtnFunc();
		Engine.Frame();
		Assert.Equal("PlayerSelect", Play.Shown());
		menu.PS_BackBtnFunc();
		Engine.Frame();
		Assert.Equal("MainMenu", Play.Shown());
	}

	/// <summary>
	/// Goes from the main menu through horse select to track select and returns the track-select
	/// singleton for the tests below.
	/// </summary>
	static LevelSelectScripts ToTracks()
	{
		MainMenuScripts.Instance.MM_PlayBtnFunc();
		MainMenuScripts.Instance.PS_NextBtnFunc();
		Engine.Run(0.1f);
		return LevelSelectScripts.Instance;
	}

	[Fact]
	public void TrackSelectShowsAnOpenTracksLapsWithTheirLocksAndAClosedTracksBuyButton()
	{
		Play.Named(() => { PlayerPrefs.SetInt("Track3", 1); PlayerPrefs.SetInt("Mode3_2", 1); });
		LevelSelectScripts levels = ToTracks();
		Assert.Equal(1, levels.ModeNo);
		levels.Track03ClickFunc();
		// Only the chosen track, index 2, is highlighted, and only its lap panel is scaled up.
		Assert.Equal(new[] { false, false, true, false, false }, levels.HighlightImg.Select(h => h.activeSelf));
		Assert.Equal(new[] { 0f, 0f, 1f, 0f, 0f }, levels.LapPanel.Select(p => p.transform.localScale.x));
		// Mode3_2 was unlocked in setup, so its lock hides while mode 3's lock stays.
		Assert.Equal((false, true), (levels.lock3_2.activeSelf, levels.lock3_3.activeSelf));
		Assert.Equal(new[] { false, false, true, false, false }, new[] { levels.track1Img, levels.track2Img, levels.track3Img, levels.track4Img, levels.track5Img }.Select(b => b.interactable));

		levels.Track02ClickFunc();
		// LS_BuyBtn and UnlockImg start at track 2, so index 0 is track 2 and index 1 is track 3.
		// A locked track shows them at 0.8 scale and keeps its lap panel at 0.
		Assert.Equal((0.8f, 0.8f, 0f), (levels.LS_BuyBtn[0].transform.localScale.x, levels.UnlockImg[0].transform.localScale.x, levels.LapPanel[1].transform.localScale.x));
		levels.Track01ClickFunc();
		// Track 1 shows both lap locks because only mode 1 is open by default.
		Assert.Equal((1f, 1f, 1f), (levels.LapPanel[0].transform.localScale.x, levels.lock1_2.transform.localScale.x, levels.lock1_3.transform.localScale.x));
	}

	[Fact]
	public void BuyingATrackTakesTheWholePriceAndOpensItsLapsAndOneCoinShortOpensTheStore()
	{
		Play.Named(() => PlayerPrefs.SetInt("Coins", 999));
		LevelSelectScripts levels = ToTracks();
		levels.Track03ClickFunc();
		levels.LS_BuyBtnFunc3();
		// Unlike horse buying, a track purchase with too few coins opens the store with no wait.
		Assert.True(FirstScript.Instance.StoreScreen.activeSelf);
		Assert.Equal((999, 0), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Track3")));

		PlayerPrefs.SetInt("Coins", 1000);
		levels.LS_BuyBtnFunc3();
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Track3")));
		Assert.Equal((false, false), (levels.LS_BuyBtn[1].activeSelf, levels.UnlockImg[1].activeSelf));
		// After buying, the lap panel opens at a local y of 30.
		Assert.Equal((1f, 30f), (levels.LapPanel[2].transform.localScale.x, levels.LapPanel[2].transform.localPosition.y));
		// Buying the track does not open mode 2.
		Assert.True(levels.lock3_2.activeSelf);
	}

	[Fact]
	public void ALapChoiceStoresTheRewardAndLapsAndLoadsTheTracksRace()
	{
		Play.Named();
		LevelSelectScripts levels = ToTracks();
		levels.Track1AllLap(2);
		// Choosing 2 laps on track 1 stores a reward of 1000.
		Assert.Equal((2, 1000), (GlobalData.iLapNo, GlobalData.LapBitCoins));
		Image bar = levels.LoadingObj.GetComponent<SplashLoader>().Bar;
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		// The loading bar has started filling by the frame in which scene 2 is loaded.
		Assert.True(bar.fillAmount > 0);

		PlaySceneController.Instance.GP_Con_NextBtnFunc();
		Engine.Run(0.1f);
		LevelSelectScripts.Instance.Track05ClickFunc();
		LevelSelectScripts.Instance.AllTrackEnum1();
		Engine.Frame();
		// Track 1 loaded scene 2 and track 5 loads scene 6, both one above the track number.
		Assert.Equal(6, Application.loadedLevel);
	}
}
