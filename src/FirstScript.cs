/*
 * Runs once at launch as a persistent singleton: it applies the saved sound and music choices,
 * seeds any missing saved settings and unlock values, then loads the next scene after a short
 * delay. The settings screen's buttons call the SS_ handlers, which flip a saved value, mirror it
 * in GlobalData and update a label or the highlight colors. ResetSettingScreenFunc redraws that
 * screen from the saved values. FadeIn and FadeOut are coroutines that step an Image's alpha once
 * per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static FirstScript Instance;
	public GameObject SettingScreen;
	public GameObject StoreScreen;
	public Text SS_SoundText;
	public Text SS_MusicText;
	public Text FS_CoinsText;
	public Image LoadingScreen;

	public Image SS_ButtonBtn;
	public Image SS_AccelerometerBtn;

	/// <summary>
	/// Applied to the selected controller button; the DSelect color goes on the other one.
	/// </summary>
	public Color SS_ControllerBtnSelectColor;
	public Color SS_ControllerBtnDSelectColor;

	public List<GameObject> HorseTexture = new List<GameObject>();
	public List<Texture> JockyTexture = new List<Texture>();
	public List<String> AllHorsesNames = new List<string>();
	public List<String> AllHorsesNames2 = new List<string>();

	// Use this for initialization
	void Awake()
	{
		// Keeps this object alive through the scene load started in Start, so Instance still
		// refers to it afterwards.
		DontDestroyOnLoad(this);
		Instance = this;

	}

	void Start()
	{
		// The saved choices (0 on, 1 off; a missing key reads 0) apply before any sound plays.
		GlobalData.isSound = PlayerPrefs.GetInt("Sound") == 0;
		GlobalData.isMusic = PlayerPrefs.GetInt("Music") == 0;
		// The main track is always started, then muted straight away when music is off.
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.MainToplayAudio);
		if (!GlobalData.isMusic) { SoundScripts.Instance.MuteBGSounds(); }
		// Each missing key is written once and saved values are kept. Index 1 of each group
		// (Horse1, Track1, ModeN_1) starts at 1 and the rest start at 0.
		if (!PlayerPrefs.HasKey("PlayerName")) { PlayerPrefs.SetString("PlayerName", string.Empty); }
		if (!PlayerPrefs.HasKey("GameControll")) { PlayerPrefs.SetInt("GameControll", 0); }
		if (!PlayerPrefs.HasKey("Sound")) { PlayerPrefs.SetInt("Sound", 0); }
		if (!PlayerPrefs.HasKey("Music")) { PlayerPrefs.SetInt("Music", 0); }

		// New players start with 1000 coins.
		if (!PlayerPrefs.HasKey("Coins")) { PlayerPrefs.SetInt("Coins", 1000); }
		if (!PlayerPrefs.HasKey("Horse1")) { PlayerPrefs.SetInt("Horse1", 1); }
		if (!PlayerPrefs.HasKey("Horse2")) { PlayerPrefs.SetInt("Horse2", 0); }
		if (!PlayerPrefs.HasKey("Horse3")) { PlayerPrefs.SetInt("Horse3", 0); }
		if (!PlayerPrefs.HasKey("Horse4")) { PlayerPrefs.SetInt("Horse4", 0); }
		if (!PlayerPrefs.HasKey("Horse5")) { PlayerPrefs.SetInt("Horse5", 0); }

		if (!PlayerPrefs.HasKey("Track1")) { PlayerPrefs.SetInt("Track1", 1); }
		if (!PlayerPrefs.HasKey("Track2")) { PlayerPrefs.SetInt("Track2", 0); }
		if (!PlayerPrefs.HasKey("Track3")) { PlayerPrefs.SetInt("Track3", 0); }
		if (!PlayerPrefs.HasKey("Track4")) { PlayerPrefs.SetInt("Track4", 0); }
		if (!PlayerPrefs.HasKey("Track5")) { PlayerPrefs.SetInt("Track5", 0); }

		if (!PlayerPrefs.HasKey("Mode1_1")) { PlayerPrefs.SetInt("Mode1_1", 1); }
		if (!PlayerPrefs.HasKey("Mode1_2")) { PlayerPrefs.SetInt("Mode1_2", 0); }
		if (!PlayerPrefs.HasKey("Mode1_3")) { PlayerPrefs.SetInt("Mode1_3", 0); }
		if (!PlayerPrefs.HasKey("Mode2_1")) { PlayerPrefs.SetInt("Mode2_1", 1); }
		if (!PlayerPrefs.HasKey("Mode2_2")) { PlayerPrefs.SetInt("Mode2_2", 0); }
		if (!PlayerPrefs.HasKey("Mode2_3")) { PlayerPrefs.SetInt("Mode2_3", 0); }
		if (!PlayerPrefs.HasKey("Mode3_1")) { PlayerPrefs.SetInt("Mode3_1", 1); }
		if (!PlayerPrefs.HasKey("Mode3_2")) { PlayerPrefs.SetInt("Mode3_2", 0); }
		if (!PlayerPrefs.HasKey("Mode3_3")) { PlayerPrefs.SetInt("Mode3_3", 0); }
		if (!PlayerPrefs.HasKey("Mode4_1")) { PlayerPrefs.SetInt("Mode4_1", 1); }
		if (!PlayerPrefs.HasKey("Mode4_2")) { PlayerPrefs.SetInt("Mode4_2", 0); }
		if (!PlayerPrefs.HasKey("Mode4_3")) { PlayerPrefs.SetInt("Mode4_3", 0); }
		if (!PlayerPrefs.HasKey("Mode5_1")) { PlayerPrefs.SetInt("Mode5_1", 1); }
		if (!PlayerPrefs.HasKey("Mode5_2")) { PlayerPrefs.SetInt("Mode5_2", 0); }
		if (!PlayerPrefs.HasKey("Mode5_3")) { PlayerPrefs.SetInt("Mode5_3", 0); }

		// Starts only after every default is written, so the loaded scene finds all keys present.
		StartCoroutine(ChangeSceneFunc());
	}

	public void ResetSettingScreenFunc()
	{
		// 0 shows ON and any other value shows OFF, the same reading Start uses.
		if (PlayerPrefs.GetInt("Sound") == 0) { SS_SoundText.text = "ON"; }
		else { SS_SoundText.text = "OFF"; }

		if (PlayerPrefs.GetInt("Music") == 0) { SS_MusicText.text = "ON"; }
		else { SS_MusicText.text = "OFF"; }


		// 0 highlights the button control; any other value highlights the accelerometer.
		if (PlayerPrefs.GetInt("GameControll") == 0)
		{
			SS_ButtonBtn.color = SS_ControllerBtnSelectColor;
			SS_AccelerometerBtn.color = SS_ControllerBtnDSelectColor;
		}
		else
		{
			SS_ButtonBtn.color = SS_ControllerBtnDSelectColor;
			SS_AccelerometerBtn.color = SS_ControllerBtnSelectColor;
		}
	}

	public void SS_CloseBtnFunc()
	{
		SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
		SettingScreen.SetActive(false);
	}

	public void SS_ButtonBtnFunc()
	{
		SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
		// Writes 0, the value ResetSettingScreenFunc treats as button control.
		PlayerPrefs.SetInt("GameControll", 0);

		SS_ButtonBtn.color = SS_ControllerBtnSelectColor;
		SS_AccelerometerBtn.color = SS_ControllerBtnDSelectColor;
	}

	public void SS_AccelerometerBtnFunc()
	{
		SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
		PlayerPrefs.SetInt("GameControll", 1);

		SS_ButtonBtn.color = SS_ControllerBtnDSelectColor;
		SS_AccelerometerBtn.color = SS_ControllerBtnSelectColor;
	}

	public void SS_SoundBtnFunc()
	{
		SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
		// Toggles between 0 and 1; any other stored value counts as off and switches to on.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
			GlobalData.isSound = false;
			SS_SoundText.text = "OFF";
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 0);
			GlobalData.isSound = true;
			SS_SoundText.text = "ON";
		}
	}
	public void SS_MusicBtnFunc()
	{
		SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
		// Unlike sound, the music toggle also mutes or unmutes the background audio at once.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			PlayerPrefs.SetInt("Music", 1);
			GlobalData.isMusic = false;
			SoundScripts.Instance.MuteBGSounds();
			SS_MusicText.text = "OFF";
		}
		else
		{
			PlayerPrefs.SetInt("Music", 0);
			GlobalData.isMusic = true;
			SoundScripts.Instance.UnMuteBGSounds();
			SS_MusicText.text = "ON";
		}
	}


	// Private Function
	IEnumerator ChangeSceneFunc()
	{
		// Waits 0.1 seconds, then starts loading build index 1 in the background; the coroutine
		// ends without waiting for the load to finish.
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevelAsync(1);

	}

	public IEnumerator FadeIn(Image ImgObj, float AlphaVal, float Speed)
	{
		// Lowers alpha by Time.deltaTime * Speed each frame until it is at or below AlphaVal. For
		// example, Speed 2 at 60 fps removes about 0.033 per frame, so going from 1 to 0 takes
		// about 30 frames. Speed must be positive for the loop to end, and the last step can land
		// below AlphaVal.
		while (ImgObj.color.a > AlphaVal)
		{
			float NewAlpha = ImgObj.color.a - (Time.deltaTime * Speed);
			ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, NewAlpha);
			yield return null;
		}
		yield return null;
	}

	public IEnumerator FadeOut(Image ImgObj, float AlphaVal, float Speed)
	{
		// Raises alpha by the same per-frame step until it is at or above AlphaVal.
		while (ImgObj.color.a < AlphaVal)
		{
			float NewAlpha = ImgObj.color.a + (Time.deltaTime * Speed);
			ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, NewAlpha);
			yield return null;
		}
		yield return null;
	}
}
