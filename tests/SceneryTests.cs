// Job 19: the scenery and helper scripts, each on its own.
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void TheFpsLabelShowsTheFrameTime()
	{
		// The expected label pairs 1000 / 30 = 33.3 milliseconds with 30 frames per second, so the
		// label must show both the frame time to one decimal and the rate.
		Play.Named();
		Play.Race();
		Engine.Run(5f);
		Assert.Contains("33.3 ms (30 fps)", Engine.Labels);
	}

	[Fact]
	public void TheTruckDrivesToItsFirstPointThenItsSecondAndStays()
	{
		Play.Named();
		Play.Race();
		Transform truck = GameObject.Find("Truck").transform;
		MoveTruck moveTruck = truck.GetComponent<MoveTruck>();
		Engine.Run(3f);
		// After 3 seconds the truck must stand at x = 40, to one decimal place, on its way to the
		// first point.
		Assert.Equal(40f, truck.position.x, 1);
		Engine.Run(7f);
		Assert.InRange(Vector3.Distance(truck.position, moveTruck.Move1_2.position), 0f, 0.6f);
		// Capturing the position once the second point is reached lets the later check prove that
		// the truck stays put and does not loop.
		Vector3 stop = truck.position;
		Engine.Run(2f);
		Assert.Equal(stop, truck.position);
	}

	[Fact]
	public void TheWaterWavesMoveWithTime()
	{
		Play.Named();
		Play.Race();
		Engine.Run(2f);
		Material water = GameObject.Find("Water").GetComponent<Renderer>().sharedMaterial;
		Vector4 offset = water.GetVector("_WaveOffset");
		// Mathf.Repeat keeps the offset in 0 to 1. At Time.time = 2, for example, x is 19 * 2 / 5
		// * 0.12 = 0.912, and w is -0.336, which wraps to 0.664, so a negative speed still gives a
		// value in range.
		Assert.Equal(Mathf.Repeat(19f * Time.time / 5f * 0.12f, 1f), offset.x, 3);
		Assert.Equal(Mathf.Repeat(-7f * Time.time / 5f * 0.12f, 1f), offset.w, 3);
	}

	[Fact]
	public void TheMenuCameraTurnsAfterFourSeconds()
	{
		Play.Named();
		Transform camera = MainMenuScripts.Instance.transform;
		float before = camera.eulerAngles.y;
		Engine.Run(2.5f);
		// At 2.5 seconds the yaw is still unchanged, so the turn has not begun. At 3.5 it is 15
		// degrees on, and by 7.5 it is back at the start.
		Assert.Equal(before, camera.eulerAngles.y);
		Engine.Run(1f);
		Assert.Equal(before + 15f, camera.eulerAngles.y, 1);
		Engine.Run(4f);
		Assert.Equal(before, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void TheLookAroundButtonsTurnTheCameraWhileHeld()
	{
		Play.Named();
		Play.Race();
		SmothMoveCam look = GameObject.Find("LookAroundCamera").GetComponent<SmothMoveCam>();
		look.RightBtnFunc();
		Engine.Run(0.5f);
		// Holding right for 0.5 seconds gives 15 degrees, which implies a rate of 30 degrees per
		// second.
		Assert.Equal(15f, look.transform.localEulerAngles.y, 1);
		look.ResetLeftRightBtnFunc();
		Engine.Run(0.5f);
		// After the reset the yaw holds at 15, so releasing the button stops the turn.
		Assert.Equal(15f, look.transform.localEulerAngles.y, 1);
		look.LeftBtnFunc();
		Engine.Run(1f);
		// Holding left for 1 second takes 15 to -15, which the local Euler angle shows as 345.
		Assert.Equal(345f, look.transform.localEulerAngles.y, 1);
		Engine.Run(2f);
		// Another 2 seconds at 30 degrees per second would reach -75, but 315 means -45, so the
		// left turn is expected to stop there.
		Assert.Equal(315f, look.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void TheRaceCameraFollowsAndFacesThePlayersHorse()
	{
		// Unlocking Horse2 lets horse index 1 be the player's choice.
		Play.Named(() => PlayerPrefs.SetInt("Horse2", 1));
		PlaySceneController play = Play.Race(horse: 1);
		Transform camera = play.Camera1.transform, horse = play.MainAnimal[1].transform.GetChild(0);
		Play.ToResults(play, 0f);
		// The target point is the horse's position plus defaultDistance, turned into the horse's
		// own frame, so it moves and turns with the horse.
		Vector3 behind = horse.position + horse.rotation * play.SmoothCameraIn.defaultDistance;
		float gap = Vector3.Distance(camera.position, behind);
		Engine.Run(3f);
		// The camera must close at least 0.5 units of its starting gap within 3 seconds.
		Assert.InRange(Vector3.Distance(camera.position, behind), 0f, gap - 0.5f);
		Vector3 facing = camera.rotation * Vector3.forward, toHorse = (horse.position - camera.position).normalized;
		// Both vectors have unit length, so a dot product above 0.99 means the camera points
		// within about 8 degrees of the horse.
		Assert.True(facing.x * toHorse.x + facing.y * toHorse.y + facing.z * toHorse.z > 0.99f);
	}

	[Fact]
	public void TheMiniMapArrowFollowsThePlayersHorse()
	{
		Play.Named();
		PlaySceneController play = Play.Race();
		Engine.Run(6f);
		Transform horse = play.AllHorseScripts[0].transform, arrow = GameObject.Find("MiniMapArrow").transform;
		Assert.Equal(horse.position.x, arrow.position.x, 3);
		// The arrow is expected 20 units above the horse, with its yaw turned 180 degrees and
		// wrapped into 0 to 360.
		Assert.Equal(horse.position.y + 20, arrow.position.y, 3);
		Assert.Equal(Mathf.Repeat(horse.eulerAngles.y + 180, 360), arrow.eulerAngles.y, 1);
	}

	[Fact]
	public void OneShotSoundsAreRemovedAfterTheirTime()
	{
		Play.Named();
		MainMenuScripts.Instance.MM_PlayBtnFunc();
		Engine.Frame();
		// The click clone must exist one frame after the press and be gone by 1.1 seconds.
		Assert.NotNull(GameObject.Find("BtnClick(Clone)"));
		Engine.Run(1.1f);
		Assert.Null(GameObject.Find("BtnClick(Clone)"));
	}

	[Fact]
	public void AudioFadesOutAndBackIn()
	{
		Play.Named();
		AudioSource music = SoundScripts.Instance.MainToplayAudio;
		SoundScripts.Instance.AudioDecressFunc(music, 0.2f, 1f);
		Engine.Run(1f);
		// After a 1-second fade toward 0.2, the volume must lie between 0.15 and 0.2.
		Assert.InRange(music.volume, 0.15f, 0.2f);
		SoundScripts.Instance.AudioIncressFunc(music, 0.9f, 2f);
		Engine.Run(1f);
		// The range begins at the 0.9 target, so the volume has to reach it after 1 second of the
		// 2-second rise.
		Assert.InRange(music.volume, 0.9f, 0.97f);
	}

	[Fact]
	public void TheMenuShowsTheBannerAndTheRaceDestroysIt()
	{
		// Play.Output returns the text the given action writes, which is how banner and ad calls
		// are checked.
		Assert.Contains("Banner New", Play.Output(() => Play.Named()));
		string race = Play.Output(() => Play.Race());
		Assert.Contains("banner destroyed", race);
		Assert.Contains("destroy New", race);
	}
}
