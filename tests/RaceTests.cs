// Jobs 12-18: the race scene from the countdown to the results and their buttons.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the race scene the way a player would, through the Play helpers and simulated Engine
/// frames. Each test starts the program afresh, walks the menus into a race with a chosen horse,
/// track and lap, then runs seconds of play or calls the scene's button methods. It then checks the
/// controller's objects, GlobalData and the saved PlayerPrefs. The tests share the static engine,
/// GlobalData and PlayerPrefs, so they rely on the assembly setting that runs them one at a time.
/// </summary>
public class RaceTests
{
	[Fact]
	public void TheRaceStartsWithTheChosenHorseTrackNamesAndCountdown()
	{
		// Horse3 and Track2 are saved as unlocked so the race can use horse index 2 (two
		// right-arrow presses in Play.Race) and track 2, which is entry 1 of TrackSelect.
		Play.Named(() => { PlayerPrefs.SetInt("Horse3", 1); PlayerPrefs.SetInt("Track2", 1); PlayerPrefs.SetInt("GameControll", 1); });
		PlaySceneController play = Play.Race(horse: 2, track: 2);
		Assert.Equal(new[] { false, false, true, false, false }, play.MainAnimal.Select(m => m.activeSelf));
		Assert.Equal(new[] { false, false, true, false, false }, play.BoosterBtn.Select(b => b.activeSelf));
		Assert.Equal(new[] { false, true, false, false, false }, play.TrackSelect.Select(t => t.activeSelf));
		Assert.Equal("Ann", play.AllHorseScripts2[0].HorsesNames);
		Assert.Equal(5, play.AllHorseScripts2.Select(h => h.HorsesNames).Where(n => !string.IsNullOrEmpty(n)).Distinct().Count());
		Assert.Equal((false, false), (play.GP_LeftBtn.activeSelf, play.GP_RightBtn.activeSelf));
		Assert.Equal(new[] { "Light_Gray", "Light_Gray", "Light_Gray" }, new[] { play.StartLight01, play.StartLight02, play.StartLight03 }.Select(l => l.sprite.name));
		Assert.False(play.PauseBtn.GetComponent<UnityEngine.UI.Button>().interactable);

		// The countdown is checked at elapsed times of 1.05, 4.15 and 4.25 seconds: first light
		// red, then third light green with the clock started, then lights hidden and gates opened.
		Engine.Run(1.05f);
		Assert.Equal(new[] { "Light_Red", "Light_Gray", "Light_Gray" }, new[] { play.StartLight01, play.StartLight02, play.StartLight03 }.Select(l => l.sprite.name));
		Assert.NotNull(GameObject.Find("BeepSound(Clone)"));
		Engine.Run(3.1f);
		Assert.Equal("Light_Green", play.StartLight03.sprite.name);
		Assert.Equal("0:00.03", play.Gp_Time.text);
		Engine.Run(0.1f);
		Assert.False(play.StartLightMain.activeSelf);
		// The stub's eulerAngles passes each angle through Mathf.Repeat, so a yaw of -90 reads as
		// 270.
		Assert.Equal((270f, 90f), (play.LeftHDoors[0].transform.eulerAngles.y, play.RightHDoors[0].transform.eulerAngles.y));
		Engine.Run(1.3f);
		Assert.NotEqual("0:00.03", play.Gp_Time.text);
		Assert.True(play.PauseBtn.GetComponent<UnityEngine.UI.Button>().interactable);
	}

	[Fact]
	public void HorsesRunTheRingInPlacesAndThePlayersHorsePicksUpCoinsThatComeBackEachLap()
	{
		Play.Named();
		PlaySceneController play = Play.Race(lap: 2);
		List<HorseScripts> horses = play.AllHorseScripts;
		// Past the countdown, so the next 5 seconds measure running.
		Engine.Run(4.2f);
		Vector3 start = horses[0].transform.position;
		Engine.Run(5f);
		Assert.True(Vector3.Distance(start, horses[0].transform.position) > 30);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, horses.Select(h => h.HorsesRankNo).OrderBy(r => r));
		// Places are compared after a fixed 9.2 seconds: horse 1 leads (rank 0) and horse 4 is
		// last; the rank labels show rank plus one.
		Assert.Equal((0, 4), (horses[1].HorsesRankNo, horses[4].HorsesRankNo));
		Assert.Equal(horses.Select(h => "" + (h.HorsesRankNo + 1)), play.AllHorseRankTextList.Select(t => t.text));
		Assert.InRange(GlobalData.LapCoins, 1, 4);
		Assert.Contains(play.AllCoins, c => !c.activeSelf);
		Assert.Equal("" + GlobalData.LapCoins, play.GP_LapCoinsText.text);

		// At 12.7 seconds lap one is over: its 5 coins are counted and every coin is shown again
		// for lap two, which brings the total to 10.
		Engine.Run(3.5f);
		Assert.Equal(5, GlobalData.LapCoins);
		Assert.All(play.AllCoins, c => Assert.True(c.activeSelf));
		Play.ToResults(play, 0f);
		Assert.Equal(10, GlobalData.LapCoins);
	}

	[Fact]
	public void PauseHoldsHorsesSoundsAndClockAndResumeGoesOn()
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		Engine.Run(6f);
		Transform horse = play.AllHorseScripts[0].transform;
		Vector3 position = horse.position;
		float clock = play.timeLeft;
		// While paused, 2 seconds of frames must leave the horse's position and timeLeft exactly
		// as they were.
		play.GP_PauseBtnFunc();
		Engine.Run(2f);
		Assert.Equal((position, clock), (horse.position, play.timeLeft));
		Assert.Equal((0f, 0f), (Time.timeScale, play.GP_PauseScreen.transform.localPosition.y));
		Assert.Null(GameObject.Find("AllHorseRun(Clone)"));
		Assert.Null(GameObject.Find("GamePlayBGSound(Clone)"));
		Assert.True(play.AllHorsesRigi[0].isKinematic);
		Assert.False(play.AllHorseScripts[0].HorseAnim.enabled);

		// Resume must slide the pause screen back up to y 720 and restart movement, the clock and
		// the running sound.
		play.GP_ResumeBtnFunc();
		Engine.Run(1f);
		Assert.Equal(720f, play.GP_PauseScreen.transform.localPosition.y);
		Assert.NotEqual((position, clock), (horse.position, play.timeLeft));
		Assert.NotNull(GameObject.Find("AllHorseRun(Clone)"));
		Assert.True(play.AllHorseScripts[0].HorseAnim.enabled);
	}

	[Fact]
	public void WithSoundOffTheRaceStillPausesResumesAndReachesTheResults()
	{
		// The Sound key is saved as 1 before launch, and the same pause, resume and results path
		// must still work.
		Play.Named(() => PlayerPrefs.SetInt("Sound", 1));
		PlaySceneController play = Play.Race();
		Engine.Run(6f);
		Assert.True(play.PauseBtn.GetComponent<UnityEngine.UI.Button>().interactable);
		play.GP_PauseBtnFunc();
		Assert.Equal(0f, play.GP_PauseScreen.transform.localPosition.y);
		play.GP_ResumeBtnFunc();
		Play.ToResults(play, 4f);
		Assert.Equal(0f, play.GP_CongratulationsScreen.transform.localPosition.y);
		// 1000 starting coins, plus the 5 collected, plus 300, the third-place bonus in the theory
		// below.
		Assert.Equal(1000 + 5 + 300, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void TheCameraButtonSwapsTheCameras()
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		Assert.Equal((true, false), (play.Camera1.activeSelf, play.Camera2.activeSelf));
		play.GP_CameraBtnFunc();
		Assert.Equal((false, true), (play.Camera1.activeSelf, play.Camera2.activeSelf));
		play.GP_CameraBtnFunc();
		Assert.Equal((true, false), (play.Camera1.activeSelf, play.Camera2.activeSelf));
	}

	[Fact]
	public void TheResultsShowTheStandingsAndPlaceCountUpPayAndUnlockThenFreeze()
	{
		Play.Named(() => PlayerPrefs.SetInt("Horse2", 1));
		PlaySceneController play = Play.Race(horse: 1);
		// Standard output is captured for the whole run to the results, so the interstitial
		// message written then can be checked.
		string output = Play.Output(() => Play.ToResults(play, 8f));
		List<HorseScripts> team = play.AllHorseScripts1;
		Assert.Equal(team.OrderBy(h => h.HorsesRankNo).Select(h => h.HorsesNames), play.CS_TMPRankNameList.Select(t => t.text));
		Assert.Equal("Ann", play.CS_TMPRankNameList[1].text);
		// The horse with speed 18 must finish ahead of the one with speed 17.
		Assert.True(team.First(h => h.Speed == 18f).HorsesRankNo < team.First(h => h.Speed == 17f).HorsesRankNo);
		Assert.Equal(("2", "Wins"), (play.RankTxt.text, play.ComplImg.sprite.name));
		Assert.Equal(("1", "5"), (play.GP_Con_TotalLapNoText.text, play.GP_Con_CollectCoinsText.text));
		// Second place: 1000 plus 5 collected plus the bonus of 500.
		Assert.Equal(1000 + 5 + 500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mode1_2"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("would show an interstitial", output);
	}

	/// <summary>
	/// Sets the place and the lap coins directly and starts CongratulationsEnum by hand; 3.5
	/// seconds is enough for the count-up to finish and the coins to be saved.
	/// </summary>
	[Theory]
	[InlineData(1, 800, "Wins")]
	[InlineData(2, 500, "Wins")]
	[InlineData(3, 300, "Wins")]
	[InlineData(4, 0, "Fails")]
	public void ThePlacePaysItsBonusOnTheCoinsCollected(int place, int bonus, string picture)
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		GlobalData.iposition = place;
		GlobalData.LapCoins = 10;
		play.StartCoroutine(play.CongratulationsEnum());
		Engine.Run(3.5f);
		Assert.Equal(1000 + 10 + bonus, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(picture, play.ComplImg.sprite.name);
	}

	/// <summary>
	/// The key opened is "Mode" + track + "_" + (lap + 1), and only for places 1 and 2. For
	/// example, track 1 lap 1 place 2 opens Mode1_2; place 3 leaves it 0; track 4 lap 2 place 2
	/// opens Mode4_3.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2, "Mode1_2", 1)]
	[InlineData(1, 1, 3, "Mode1_2", 0)]
	[InlineData(1, 1, 1, "Mode1_3", 0)]
	[InlineData(1, 2, 1, "Mode1_3", 1)]
	[InlineData(1, 2, 3, "Mode1_3", 0)]
	[InlineData(4, 2, 2, "Mode4_3", 1)]
	public void ALapModeOpensOnlyForPlacesOneAndTwoOfTheLapBeforeIt(int track, int lap, int place, string mode, int open)
	{
		Play.Named(() => PlayerPrefs.SetInt("Track" + track, 1));
		PlaySceneController play = Play.Race(track: track, lap: lap);
		GlobalData.iposition = place;
		play.StartCoroutine(play.CongratulationsEnum());
		Engine.Run(3.5f);
		Assert.Equal(open, PlayerPrefs.GetInt(mode));
	}

	[Theory]
	[InlineData(62.3f, "1:02.30")]
	[InlineData(75.5f, "1:15.50")]
	[InlineData(9.05f, "0:09.05")]
	public void TheRaceClockShowsMinutesAndPaddedSeconds(float seconds, string shown)
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		// One Engine.Frame adds Engine.Step, so the clock shows exactly the given seconds. For
		// example, 62.3 gives 1 minute and 2.30 seconds, padded to "1:02.30".
		play.timeLeft = seconds - Engine.Step;
		Engine.Frame();
		Assert.Equal(shown, play.Gp_Time.text);
	}

	/// <summary>
	/// StartCoroutine runs the first step at once, so the loop runs frames - 1 more frames. For
	/// example, 0 to 60 by 25 shows 0, 25 and 50, then stops at 60 rather than 75 on the third
	/// step. From 5 to 5 nothing is written.
	/// </summary>
	[Theory]
	[InlineData(0, 60, 25, "60", 3)]
	[InlineData(0, 7, 0, "7", 7)]
	[InlineData(5, 5, 1, "", 1)]
	public void CountingUpEndsExactlyOnTheTarget(int from, int to, int step, string shown, int frames)
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		UnityEngine.UI.Text text = play.GP_Con_WinMatchCoinsText;
		play.StartCoroutine(play.IncressLapCoinsFunc(text, from, to, step));
		for (int i = 1; i < frames; i++) { Engine.Frame(); }
		Assert.Equal(shown, text.text);
		// A further second must not change the text: the count stops on the target.
		Engine.Run(1f);
		Assert.Equal(shown, text.text);
	}

	[Fact]
	public void TheResultsButtonsReplayOrGoToTheLevelsTheTracksOrTheMenu()
	{
		Play.Named(() => PlayerPrefs.SetInt("Horse2", 1));
		PlaySceneController play = Play.Race(horse: 1);
		Play.ToResults(play, 8f);
		play.GP_Con_ReplayBtnFunc();
		Engine.Frame();
		// Replay reloads scene 2 (track 1 plus one), sets the time scale back to 1 and creates a
		// new controller.
		Assert.Equal((2, 1f), (Application.loadedLevel, Time.timeScale));
		Assert.NotSame(play, PlaySceneController.Instance);

		PlaySceneController.Instance.GP_Con_NextBtnFunc();
		Engine.Run(0.1f);
		Assert.Equal((1, "LevelSelect", 1), (Application.loadedLevel, Play.Shown(), GlobalData.iHorseNo));
		Assert.Equal((1, 0.75f), (MainMenuScripts.Instance.moveIndx, MainMenuScripts.Instance.SpeedFillImg.fillAmount));

		// Starts track 1 again from level select; the 0.1 seconds lets the scene load at the end
		// of a frame, so the next results button is pressed on the new scene.
		LevelSelectScripts.Instance.Track1AllLap(1);
		Engine.Run(0.1f);
		PlaySceneController.Instance.GP_Con_LevelsBtnFunc();
		Engine.Run(0.1f);
		Assert.Equal(("LevelSelect", 0), (Play.Shown(), GlobalData.iHorseNo));

		LevelSelectScripts.Instance.Track1AllLap(1);
		Engine.Run(0.1f);
		PlaySceneController.Instance.GP_Con_MenuBtnFunc();
		Engine.Run(0.1f);
		Assert.Equal("MainMenu", Play.Shown());
	}

	[Fact]
	public void TheRaceControllerButtonsSaveTheChoiceAndMoreGamesOpensTheStorePage()
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		play.SS_AccelerometerBtnFunc();
		Assert.Equal(1, PlayerPrefs.GetInt("GameControll"));
		play.SS_ButtonBtnFunc();
		Assert.Equal(0, PlayerPrefs.GetInt("GameControll"));
		// The stub's OpenURL writes the address to standard output, which Play.Output captures.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.TheAnimalRacing", Play.Output(play.OnMore));
	}
}
