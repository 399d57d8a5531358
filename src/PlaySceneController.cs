/*
 * Runs one race scene in Unity. On Start it picks the active horse set by GlobalData.iHorseNo,
 * shows the matching track, names the racers and resets race flags. GameStartFunc then plays a
 * start-light countdown, opens the gates, and starts every horse and the race clock. Update shows
 * the clock while TimeStart is set, and pause and resume freeze or restore physics, animators,
 * sounds and Time.timeScale for the active set. CongratulationsFunc lists finishers by rank,
 * counts up laps and coins, banks the coin reward and track unlocks in PlayerPrefs, and finally
 * freezes time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq;
public class PlaySceneController : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake, through which other scripts reach the scene's controller; the
	/// most recently awakened instance wins.
	/// </summary>
	public static PlaySceneController Instance = null; 
	/// <summary>
	/// Cached from FirstScript.Instance in Awake, so that singleton must already be set when this
	/// object wakes; Start uses it to fade the loading screen.
	/// </summary>
	FirstScript FirstScriptIn;
	public SmoothCamera2 SmoothCameraIn;
	public SmoothCamera2 SmoothCameraIn2;
	public GameObject Camera1;
	public GameObject Camera2;
	public GameObject PauseBtn;
	public Text GP_LapCoinsText;
	public Text RankTxt;
	public TextMesh BoardLapCounterText;
	public Image ComplImg;
	public Sprite Wins;
	public Sprite Fails;
	public List<Text> CS_TMPRankNameList;
	public List<Text> CS_TMPRankNoTextList;
	public Text GP_Con_TotalLapNoText;
	public Text GP_Con_CollectCoinsText;
	public Text GP_Con_WinMatchCoinsText;
	public Text GP_Con_TotalCoinsText;
	public GameObject GP_CongratulationsScreen;
	public GameObject GP_PauseScreen;
	public GameObject GP_GamePlayScreen;
	public GameObject GP_LeftBtn;
	public GameObject GP_RightBtn;
	public GameObject MiniMapImage;
	public GameObject GP_PauseBtn;
	/// <summary>
	/// Gates the race clock in Update. Being static, it is not reset when the scene reloads; the
	/// shown code sets it true when the lights turn green and on resume, and false on pause and at
	/// the finish.
	/// </summary>
	public static bool TimeStart;
	public GameObject StartLightMain;
	public GameObject RankObj;
	public Image StartLight01;
	public Image StartLight02;
	public Image StartLight03;
	public Sprite Light_Gray;
	public Sprite Light_Green;
	public Sprite Light_Red;
	public Slider YRotationSlider;
	/// <summary>
	/// Found by name one second after the race starts in GameStartFunc and null before that, which
	/// is why the pause button stays non-interactable until they are set. Pause, resume and the
	/// finish all toggle them.
	/// </summary>
	GameObject AllHorsSoundObj,GamePlayBGSoundObj,MainToPlayBGSoundObj;
	public Image BoostSlider;
	public Button BoostButtonBtn;
	public Image BoostSlider1;
	public Button BoostButtonBtn1;
	public Image BoostSlider2;
	public Button BoostButtonBtn2;
	public Image BoostSlider3;
	public Button BoostButtonBtn3;
	
	public Image BoostSlider4;
	public Button BoostButtonBtn4;
	
	public Transform WaypointTarget;
	public int cpt_waypoint=0;
	public Text Gp_Time;
	public Text Comp_Time;
	public bool Cambool;
	public Text Laptext;
	public Text TimerText;
	/// <summary>
	/// Elapsed race seconds; Update adds scaled frame time to it only while TimeStart is true.
	/// </summary>
	public float timeLeft;	
	/// <summary>
	/// False until GameStartFunc has found the sound objects; pausing before that only stops the
	/// clock and time, without showing the pause screen.
	/// </summary>
	bool Pausebool;

	/// <summary>
	/// Starting gates, swung open by GameStartFunc. RightHDoors is indexed with LeftHDoors' count,
	/// so it must have at least as many entries.
	/// </summary>
	public List<GameObject> LeftHDoors = new List<GameObject>();
	public List<GameObject> RightHDoors = new List<GameObject>();
	public List<GameObject> AllCoins = new List<GameObject>();


	/// <summary>
	/// This list, AllHorsesRigi and AllHorseScripts form horse set 0; the lists suffixed 1 to 4
	/// form sets 1 to 4, chosen by GlobalData.iHorseNo. Within a set, index i in each list is the
	/// same horse, and pause and resume walk the rigidbody list while indexing the script list, so
	/// both need equal length.
	/// </summary>
	public List<TextMesh> AllHorseRankTextList = new List<TextMesh>();
	public List<GameObject> TrackSelect = new List<GameObject>();

	/// <summary>
	/// Tween length and easing used when MoveXYPosFunc slides an object back to its place.
	/// </summary>
	float ItweenTime = 0.75f;
	iTween.EaseType AllEaseType = iTween.EaseType.easeOutExpo;
	
	public List<Rigidbody> AllHorsesRigi = new List<Rigidbody>();
	public List<HorseScripts> AllHorseScripts = new List<HorseScripts>(); 
	public List<Transform> WaypointLap = new List<Transform>(); 
	public List<GameObject> MainAnimal = new List<GameObject>(); 

	
	public List<TextMesh> AllHorseRankTextList1 = new List<TextMesh>();
	public List<Rigidbody> AllHorsesRigi1 = new List<Rigidbody>();
	public List<HorseScripts> AllHorseScripts1 = new List<HorseScripts>(); 


	public List<TextMesh> AllHorseRankTextList2 = new List<TextMesh>();
	public List<Rigidbody> AllHorsesRigi2 = new List<Rigidbody>();
	public List<HorseScripts> AllHorseScripts2 = new List<HorseScripts>(); 


	public List<TextMesh> AllHorseRankTextList3 = new List<TextMesh>();
	public List<Rigidbody> AllHorsesRigi3 = new List<Rigidbody>();
	public List<HorseScripts> AllHorseScripts3 = new List<HorseScripts>(); 

	
	public List<TextMesh> AllHorseRankTextList4 = new List<TextMesh>();
	public List<Rigidbody> AllHorsesRigi4 = new List<Rigidbody>();
	public List<HorseScripts> AllHorseScripts4 = new List<HorseScripts>(); 
	/// <summary>
	/// Parallel to MainAnimal: SetHorseNJockyValFunc shows the booster button at the same index as
	/// the chosen animal.
	/// </summary>
	public List<GameObject> BoosterBtn = new List<GameObject>(); 
	
	
	/// <summary>
	/// Runs every frame, before the start and after the finish too, so both time labels always show
	/// the current clock value.
	/// </summary>
	void Update ()
	{
		if(TimeStart==true)
		{
			timeLeft += Time.deltaTime;
		}
		// The shown value adds the current frame's delta once more on top of timeLeft; with
		// Time.timeScale at 0 that delta is 0, so a frozen clock stays put.
		var timer = timeLeft + Time.deltaTime;
		// Whole minutes, then seconds with two decimals. For example, 75.5 becomes "1" and
		// "15.50", shown as "1:15.50". Seconds are zero-padded, so 62.3 shows as "1:02.30".
		string minutes = ((int)timer / 60).ToString();
		string seconds = (timer % 60).ToString("00.00");
		Gp_Time.text= ""+minutes + ":" + seconds;
		Comp_Time.text= ""+minutes + ":" + seconds;
	}
	
	/// <summary>
	/// Counts a label up from CurrCoins to IncressCoins by Speed per frame, clamping the last step
	/// to the target. Example: 0 to 25 at Speed 10 shows 10, 20, 25 over three frames. A Speed of
	/// zero or less becomes 1; if CurrCoins already reaches the target the label is left unchanged.
	/// </summary>
	public IEnumerator IncressLapCoinsFunc (Text ChangeText, int CurrCoins, int IncressCoins,int Speed)
	{
		if (Speed <= 0) {Speed = 1;}
		while (CurrCoins < IncressCoins) {
			CurrCoins = CurrCoins + Speed;
			if (CurrCoins > IncressCoins) {CurrCoins = IncressCoins;}
			ChangeText.text = ""+CurrCoins;
			yield return null;
		}
		yield return null;
	}
	
	/// <summary>
	/// Silences the running and background sounds, which GameStartFunc must already have looked up,
	/// then starts the results sequence.
	/// </summary>
	public void CongratulationsFunc ()
	{
		AllHorsSoundObj.SetActive (false);
		GamePlayBGSoundObj.SetActive (false);
		
		StartCoroutine(CongratulationsEnum());
	}
	/// <summary>
	/// Results sequence. Its waits use scaled time, so the order matters: at 0.2 s the rank list
	/// fills, at 1.2 s laps count up and RankScaleto schedules a freeze 6.1 s later (about 7.3 s),
	/// at 2.2 s coins count up, at 3.2 s rewards and unlocks are saved, and at 5.7 s the ad call
	/// runs, all before Time.timeScale becomes 0.
	/// </summary>
	public IEnumerator CongratulationsEnum()
	{
		// Receives the active set's horses ordered by HorsesRankNo.
		List<HorseScripts> AllHorseScriptsTemp = new List<HorseScripts>(); 
		TimeStart=false;
		// Only one iHorseNo branch runs; with a value outside 0 to 4 none does and the name list
		// stays empty.
		if(GlobalData.iHorseNo==0)
		{

			// For each rank i from 0 it takes the first horse whose HorsesRankNo is i. Example:
			// ranks 2, 0, 1 give the order horse 1, horse 2, horse 0. A rank held by no horse is
			// skipped, leaving the list shorter; a duplicated rank keeps only the first horse
			// holding it.
			for(int i=0;i<AllHorseScripts.Count;i++)
			{
				for(int j=0;j<AllHorseScripts.Count;j++)
				{
					if(i==AllHorseScripts[j].HorsesRankNo)
					{
						AllHorseScriptsTemp.Add (AllHorseScripts[j]);
						break;
					}
				}
			}
			
			yield return new WaitForSeconds(0.2f);
			// Element 0 is the player's horse, named from PlayerName in Start, so this shows the
			// player's 1-based place.
			RankTxt.text=""+(AllHorseScripts[0].HorsesRankNo+1);
		
			for(int i=0;i<AllHorseScriptsTemp.Count;i++)
			{
				// CS_TMPRankNameList must have at least as many labels as the set has ranked
				// horses.
				CS_TMPRankNameList[i].text=""+AllHorseScriptsTemp[i].HorsesNames;
			}
		}
		else if (GlobalData.iHorseNo==1)
		{
			// The branches for sets 1 to 4 repeat the set 0 logic on their own lists.
			for(int i=0;i<AllHorseScripts1.Count;i++)
			{
				for(int j=0;j<AllHorseScripts1.Count;j++)
				{
					if(i==AllHorseScripts1[j].HorsesRankNo)
					{
						AllHorseScriptsTemp.Add (AllHorseScripts1[j]);
						break;
					}
				}
			}
			yield return new WaitForSeconds(0.2f);
			RankTxt.text=""+(AllHorseScripts1[0].HorsesRankNo+1);
			for(int i=0;i<AllHorseScriptsTemp.Count;i++)
			{
				CS_TMPRankNameList[i].text=""+AllHorseScriptsTemp[i].HorsesNames;
			}
		}
		else if (GlobalData.iHorseNo==2)
		{
			for(int i=0;i<AllHorseScripts2.Count;i++)
			{
				for(int j=0;j<AllHorseScripts2.Count;j++)
				{
					if(i==AllHorseScripts2[j].HorsesRankNo)
					{
						AllHorseScriptsTemp.Add (AllHorseScripts2[j]);
						break;
					}
				}
			}
			yield return new WaitForSeconds(0.2f);
			RankTxt.text=""+(AllHorseScripts2[0].HorsesRankNo+1);
			for(int i=0;i<AllHorseScriptsTemp.Count;i++)
			{
				CS_TMPRankNameList[i].text=""+AllHorseScriptsTemp[i].HorsesNames;
			}
		}
		else if (GlobalData.iHorseNo==3)
		{
			for(int i=0;i<AllHorseScripts3.Count;i++)
			{
				for(int j=0;j<AllHorseScripts3.Count;j++)
				{
					if(i==AllHorseScripts3[j].HorsesRankNo)
					{
						AllHorseScriptsTemp.Add (AllHorseScripts3[j]);
						break;
					}
				}
			}
			yield return new WaitForSeconds(0.2f);
			RankTxt.text=""+(AllHorseScripts3[0].HorsesRankNo+1);
			for(int i=0;i<AllHorseScriptsTemp.Count;i++)
			{
				CS_TMPRankNameList[i].text=""+AllHorseScriptsTemp[i].HorsesNames;
			}
		}
		else if (GlobalData.iHorseNo==4)
		{
			for(int i=0;i<AllHorseScripts4.Count;i++)
			{
				for(int j=0;j<AllHorseScripts4.Count;j++)
				{
					if(i==AllHorseScripts4[j].HorsesRankNo)
					{
						AllHorseScriptsTemp.Add (AllHorseScripts4[j]);
						break;
					}
				}
			}
			yield return new WaitForSeconds(0.2f);
			RankTxt.text=""+(AllHorseScripts4[0].HorsesRankNo+1);
			for(int i=0;i<AllHorseScriptsTemp.Count;i++)
			{
				CS_TMPRankNameList[i].text=""+AllHorseScriptsTemp[i].HorsesNames;
			}
		}
		// Places 1 to 3 get the win picture; every other place gets the fail picture.
		if(GlobalData.iposition>=1 && GlobalData.iposition <=3)
		{
			ComplImg.sprite=Wins;
		}else
		{
			ComplImg.sprite=Fails;
		}
		
		
		
		// Slides the results panel to local y 0; ignoretimescale keeps the tween moving after
		// TimeScaleOff freezes time.
		iTween.MoveTo(GP_CongratulationsScreen.gameObject, iTween.Hash("y", 0, "islocal",true,"time", 1f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));

		yield return new WaitForSeconds(1.0f);
		// Counts laps up by 1 per frame.
		StartCoroutine(IncressLapCoinsFunc(GP_Con_TotalLapNoText,0,GlobalData.iLapNo,1));
		RankScaleto();
		yield return new WaitForSeconds(1.0f);
		// Speed is a tenth of the coins, so the count takes about ten frames whatever the amount;
		// 120 coins rise by 12 per frame. Below 10 coins the integer division gives 0, which
		// IncressLapCoinsFunc raises to 1.
		StartCoroutine(IncressLapCoinsFunc(GP_Con_CollectCoinsText,0,GlobalData.LapCoins,(GlobalData.LapCoins/10)));
		int TotalCoinsT = GlobalData.LapCoins;
		yield return new WaitForSeconds(1.0f);
		// Banks the race coins plus a place bonus of 800, 500 or 300 for places 1 to 3. Example:
		// 120 coins in second place adds 620 to the saved Coins total. Other places add only the
		// race coins and reset LapBitCoins.
		if (GlobalData.iposition == 1) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + TotalCoinsT+800);
		} else if (GlobalData.iposition == 2) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + TotalCoinsT+500);
		} else if (GlobalData.iposition == 3) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + TotalCoinsT+300);
		} else {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + TotalCoinsT);
			GlobalData.LapBitCoins = 0;
		}
		print ("== TotalCoinsT == "+TotalCoinsT);
		print ("== Coins == "+ PlayerPrefs.GetInt ("Coins"));
		// iposition below 3 means first or second place. Each mode unlocks track 2 after a lap-1
		// race and track 3 after a lap-2 race.
		if (LevelSelectScripts.Instance.ModeNo == 1 && GlobalData.iLapNo == 1 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode1_2", 1);
			PlayerPrefs.Save ();
			print ("== PlayerPrefs.SetInt (\"Mode1_2\") == "+ PlayerPrefs.GetInt ("Mode1_2"));
		} else if (LevelSelectScripts.Instance.ModeNo == 1 && GlobalData.iLapNo == 2 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode1_3", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 2 && GlobalData.iLapNo == 1 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode2_2", 1);
			PlayerPrefs.Save ();
			print ("Play scene Track02ClickFunc === "+ PlayerPrefs.GetInt ("Mode2_2"));
		} else if (LevelSelectScripts.Instance.ModeNo == 2 && GlobalData.iLapNo == 2 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode2_3", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 3 && GlobalData.iLapNo == 1 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode3_2", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 3 && GlobalData.iLapNo == 2 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode3_3", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 4 && GlobalData.iLapNo == 1 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode4_2", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 4 && GlobalData.iLapNo == 2 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode4_3", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 5 && GlobalData.iLapNo == 1 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode5_2", 1);
			PlayerPrefs.Save ();
		} else if (LevelSelectScripts.Instance.ModeNo == 5 && GlobalData.iLapNo == 2 && GlobalData.iposition < 3) {
			PlayerPrefs.SetInt ("Mode5_3", 1);
			PlayerPrefs.Save ();
		}
		
		yield return new WaitForSeconds(2.5f);
		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Bottom, false, false, true, false, false, false);
	}

	/// <summary>
	/// Grows the rank badge from the zero scale set in Start to full size over 0.5 s, and starts
	/// the countdown that freezes the game.
	/// </summary>
	public void RankScaleto(){
		iTween.ScaleTo(RankObj.gameObject, iTween.Hash("x", 1f, "y", 1f,"z",1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutElastic));
		StartCoroutine (TimeScaleOff());
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so it runs out only while time moves; afterwards
	/// Time.timeScale stays 0 until a results button sets it back to 1.
	/// </summary>
	public IEnumerator TimeScaleOff (){
		yield return new WaitForSeconds(6.1f);
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Waits half a second, then makes an ad call with a different flag set than the results and
	/// pause screens use.
	/// </summary>
	IEnumerator Videoadd (){
		yield return new WaitForSeconds(0.5f);
		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Bottom, false, false, false, false, false, true);
	}
	//Reset All coins
	public void ResetAllCoinsFunc()
	{
		// Reactivates every coin object, making collected coins visible again.
		for (int i =0; i < AllCoins.Count; i++) {
			AllCoins[i].SetActive(true);
		}
	}
	
	//Set Horse N Jocky Val
	public void SetHorseNJockyValFunc()
	{
		
		// Shows only the animal and booster button at index GlobalData.iHorseNo and hides the
		// rest; an out-of-range value hides them all. BoosterBtn must be at least as long as
		// MainAnimal.
		for(int i=0;i<MainAnimal.Count;i++)
		{
			if(i==GlobalData.iHorseNo)
			{
				
				MainAnimal[i].SetActive(true);
				BoosterBtn[i].SetActive(true);
				
			}else
			{
				MainAnimal[i].SetActive(false);
				BoosterBtn[i].SetActive(false);
			}
		}
	}
	//Awake
	void Awake ()
	{
		// Awake runs before Start, so Instance and FirstScriptIn are set before any Start code
		// uses them.
		Instance = this;
		FirstScriptIn = FirstScript.Instance;
	}
	void Start ()
	{
		// Pausing stays impossible until GameStartFunc finds the sound objects and re-enables this
		// button.
		PauseBtn.GetComponent<Button> ().interactable = false;
		// A time of 0 hides the rank badge at once; RankScaleto later grows it back.
		iTween.ScaleTo(RankObj.gameObject, iTween.Hash("x", 0f, "y", 0f,"z",0f, "time", 0f, "easetype", iTween.EaseType.spring));
		Cambool = true;
		Camera1.SetActive (true);
		Camera2.SetActive(false);
		// Starts FirstScript's FadeIn coroutine on its loading screen, running on this object.
		StartCoroutine (FirstScriptIn.FadeIn (FirstScriptIn.LoadingScreen, 0, 4f));

		SetHorseNJockyValFunc ();
		// GlobalData members are static and outlive the scene, so flags from an earlier race are
		// cleared here; LapCoins restarts at 0 for this race.
		GlobalData.iGameStart = false;
		GlobalData.iGameOver  = false;
		GlobalData.iGamePause = false;
		GlobalData.LapCoins =0;
		// Gives each horse of the active set its list index as its WayPointIndex.
		if(GlobalData.iHorseNo==0)
		{
			for(int i=0;i<AllHorseScripts.Count;i++)
			{
				AllHorseScripts[i].WayPointIndex = i;
			}

		}else if (GlobalData.iHorseNo==1)
		{
			for(int i=0;i<AllHorseScripts1.Count;i++)
			{
				AllHorseScripts1[i].WayPointIndex = i;
			}
		}else if (GlobalData.iHorseNo==2)
		{
			for(int i=0;i<AllHorseScripts2.Count;i++)
			{
				AllHorseScripts2[i].WayPointIndex = i;
			}

		}else if (GlobalData.iHorseNo==3)
		{
			for(int i=0;i<AllHorseScripts3.Count;i++)
			{
				AllHorseScripts3[i].WayPointIndex = i;
			}
		}else if (GlobalData.iHorseNo==4)
		{
			for(int i=0;i<AllHorseScripts4.Count;i++)
			{
				AllHorseScripts4[i].WayPointIndex = i;
			}
		}



		
		

		// ModeNo is 1-based, so track i is shown when ModeNo equals i+1.
		for (int i = 0; i < TrackSelect.Count; i++) {
			if (i+1== LevelSelectScripts.Instance.ModeNo) {
				
				TrackSelect [i].SetActive (true);
			} else {
				TrackSelect [i].SetActive (false);
			}
		}
		// A GameControll value of 1 hides the on-screen left and right buttons.
		if(PlayerPrefs.GetInt ("GameControll")==1){
			GP_LeftBtn.SetActive (false);
			GP_RightBtn.SetActive (false);
		}

		//Horses Name set
		foreach (string Names in FirstScript.Instance.AllHorsesNames) {
			FirstScript.Instance.AllHorsesNames2.Add(Names);
		}
		// Picks the active set by indexing an array of the five script lists; an iHorseNo outside
		// 0 to 4 throws IndexOutOfRangeException.
		List<HorseScripts> NameHorseScripts = new List<HorseScripts>[] {AllHorseScripts, AllHorseScripts1, AllHorseScripts2, AllHorseScripts3, AllHorseScripts4}[GlobalData.iHorseNo];
		for(int i=0;i<AllHorseScripts.Count;i++)
		{
			// Index 0 is the player. Every other horse draws a random remaining name, which is
			// then removed so no pool entry is used twice. Random.Range with ints excludes the
			// upper bound, so the draw is a valid index while the pool is non-empty.
			if(i==0)
			{
				NameHorseScripts[i].HorsesNames = PlayerPrefs.GetString ("PlayerName");
			}else
			{
				int rndHorsesNo = UnityEngine.Random.Range (0,FirstScript.Instance.AllHorsesNames2.Count);
				NameHorseScripts[i].HorsesNames = FirstScript.Instance.AllHorsesNames2[rndHorsesNo];
				FirstScript.Instance.AllHorsesNames2.RemoveAt(rndHorsesNo);
			}
			
			
			AllHorseRankTextList[i].text = "" +(i+1);
			if(GlobalData.iHorseNo==0) {
				AllHorseScripts[i].HorsesIndex = i;
				AllHorseRankTextList[i].text = "" +(i+1);
			}
			else if(GlobalData.iHorseNo==1) {
				AllHorseScripts1[i].HorsesIndex = i;
				AllHorseRankTextList1[i].text = "" +(i+1);
			}
			else if(GlobalData.iHorseNo==2) {
				AllHorseScripts2[i].HorsesIndex = i;
				AllHorseRankTextList2[i].text = "" +(i+1);
			}
			else if(GlobalData.iHorseNo==3) {
				AllHorseScripts3[i].HorsesIndex = i;
				AllHorseRankTextList3[i].text = "" +(i+1);
			}
			else if(GlobalData.iHorseNo==4) {
				AllHorseScripts4[i].HorsesIndex = i;
				AllHorseRankTextList4[i].text = "" +(i+1);
			}
		}

		// The countdown begins only after names and indices are set, since it starts every horse
		// of the active set.
		StartCoroutine (GameStartFunc ());
		SoundScripts.Instance.StopSounds (SoundScripts.Instance.MainToplayAudio);
	}
	
	//GameStart
	IEnumerator GameStartFunc ()
	{
		// Countdown: all lights gray, then one more red each second with a beep, the GO sound at
		// three reds, and green one second later, about 4 s in total.
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.GamePlayBGSound, transform);
		StartLight01.sprite = Light_Gray;
		StartLight02.sprite = Light_Gray;
		StartLight03.sprite = Light_Gray;
		yield return new WaitForSeconds(1.0f);
		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Gray;
		StartLight03.sprite = Light_Gray;
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BeepSound, transform);
		yield return new WaitForSeconds(1.0f);
		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Red;
		StartLight03.sprite = Light_Gray;
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BeepSound, transform);
		yield return new WaitForSeconds(1.0f);
		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Red;
		StartLight03.sprite = Light_Red;

		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BeepSound, transform);
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.GOsound);
		yield return new WaitForSeconds(1.0f);
		StartLight01.sprite = Light_Green;
		StartLight02.sprite = Light_Green;
		StartLight03.sprite = Light_Green;
		
		// After a 0.1 s pause the gates swing open over one second, left to -90 and right to +90
		// degrees about y.
		yield return new WaitForSeconds(0.1f);

		for(int i=0;i<LeftHDoors.Count;i++)
		{
			iTween.RotateTo(LeftHDoors[i].gameObject, iTween.Hash("y", -90f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
			iTween.RotateTo(RightHDoors[i].gameObject, iTween.Hash("y", 90f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
		}
		
		StartLightMain.SetActive(false);
		
		// The clock and the horses start in the same frame, so Update counts from the moment of
		// release.
		TimeStart = true;

		SoundScripts.Instance.CreateSound (SoundScripts.Instance.AllHorseRun, transform);
		if(GlobalData.iHorseNo==0)
		{
			for(int i=0;i<AllHorseScripts.Count;i++)
			{
				AllHorseScripts[i].StartGameFunc();
			}
		}else if(GlobalData.iHorseNo==1)
		{
			for(int i=0;i<AllHorseScripts1.Count;i++)
			{
				AllHorseScripts1[i].StartGameFunc();
			}
		}else if(GlobalData.iHorseNo==2)
		{
			for(int i=0;i<AllHorseScripts2.Count;i++)
			{
				AllHorseScripts2[i].StartGameFunc();
			}
		}else if(GlobalData.iHorseNo==3)
		{
			for(int i=0;i<AllHorseScripts3.Count;i++)
			{
				AllHorseScripts3[i].StartGameFunc();
			}
		}else if(GlobalData.iHorseNo==4)
		{
			for(int i=0;i<AllHorseScripts4.Count;i++)
			{
				AllHorseScripts4[i].StartGameFunc();
			}
		}
		
		
		
		
		
		// Set once every horse of the active set has been started.
		GlobalData.iGameStart = true;
		yield return new WaitForSeconds(1.0f);
		// Looks up the sound objects by the name Unity gives spawned copies. This waits one second
		// so CreateSound has created them. With Sound off there are none, and an empty object
		// stands in for each.
		AllHorsSoundObj=GameObject.Find("AllHorseRun(Clone)") ?? new GameObject("AllHorseRun");
		GamePlayBGSoundObj=GameObject.Find("GamePlayBGSound(Clone)") ?? new GameObject("GamePlayBGSound");
		
		// Only now can pause show its screen, since the sound objects it toggles have been looked
		// up.
		Pausebool = true;
		PauseBtn.GetComponent<Button> ().interactable = true;
	}
	
	/// <summary>
	/// Lowers the alpha of ImgObj, or of ImgText when ImgObj is missing, by deltaTime times Speed
	/// per frame, restarting itself until alpha reaches AlphaVal or below. The last step is not
	/// clamped and may pass AlphaVal. Example: Speed 2 at 60 fps lowers alpha by about 0.033 a
	/// frame, so 1 to 0 takes around 30 frames.
	/// </summary>
	IEnumerator FadeInImage (Image ImgObj, Text ImgText, float AlphaVal,float Speed)
	{
		if (ImgObj) {
			if(ImgObj.color.a>AlphaVal)
			{
				ImgObj.color = new Color(ImgObj.color.r,ImgObj.color.g,ImgObj.color.b,ImgObj.color.a-(Time.deltaTime*Speed));
				yield return new WaitForEndOfFrame();
				StartCoroutine (FadeInImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}else if (ImgText) {
			if(ImgText.color.a>AlphaVal)
			{
				ImgText.color = new Color(ImgText.color.r,ImgText.color.g,ImgText.color.b,ImgText.color.a-(Time.deltaTime*Speed));
				yield return new WaitForEndOfFrame();
				StartCoroutine (FadeInImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}
	}
	
	
	/// <summary>
	/// Mirror of FadeInImage: raises alpha by deltaTime times Speed each frame until it reaches
	/// AlphaVal or above.
	/// </summary>
	IEnumerator FadeOutImage (Image ImgObj, Text ImgText, float AlphaVal,float Speed)
	{
		if (ImgObj) {
			if(ImgObj.color.a<AlphaVal)
			{
				ImgObj.color = new Color(ImgObj.color.r,ImgObj.color.g,ImgObj.color.b,ImgObj.color.a+(Time.deltaTime*Speed));
				yield return new WaitForEndOfFrame();
				StartCoroutine (FadeOutImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}else if (ImgText) {
			if(ImgText.color.a<AlphaVal)
			{
				ImgText.color = new Color(ImgText.color.r,ImgText.color.g,ImgText.color.b,ImgText.color.a+(Time.deltaTime*Speed));
				yield return new WaitForEndOfFrame();
				StartCoroutine (FadeOutImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}
		
	}

	/// <summary>
	/// Xpos and Ypos act only as switches: a non-zero value applies DistanceX or DistanceY as an
	/// offset from the current position. The object is shown at that offset at scale one, then
	/// after TimeVal seconds tweens back to its recorded x and y. Example: x 100 with DistanceX 300
	/// starts at 400 and returns to 100.
	/// </summary>
	IEnumerator MoveXYPosFunc (GameObject MoveObj, float Xpos, float Ypos, float DistanceX, float DistanceY, float TimeVal)
	{
		MoveObj.SetActive (true);
		float currposX = MoveObj.transform.position.x;
		float currposY = MoveObj.transform.position.y;
		if (Xpos!=0){
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x+DistanceX, MoveObj.transform.position.y, MoveObj.transform.position.z);
		}
		if (Ypos!=0){
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x, MoveObj.transform.position.y+DistanceY, MoveObj.transform.position.z);
		}
		MoveObj.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(TimeVal);
		iTween.MoveTo(MoveObj.gameObject, iTween.Hash("x", currposX,  "y", currposY , "time",ItweenTime, "easetype", AllEaseType));
	}
	
	
	//UIAnimation
	public IEnumerator UIAnimationFunc (bool MinVal, Text ChangeText, Image ChangeImg, float CurrCoins, float IncressCoins,float Speed)
	{
		// Steps CurrCoins toward IncressCoins by Speed each frame, clamped to the target, and
		// restarts itself as a new coroutine. The value goes to ChangeText, prefixed with a minus
		// sign when MinVal is true, or to ChangeImg.fillAmount when no text is given. Example: a
		// fill from 0 to 1 at Speed 0.25 shows 0.25, 0.5, 0.75 and 1.
		if (Speed <= 0) {Speed = 1;}
		if (CurrCoins < IncressCoins) {
			CurrCoins = CurrCoins + Speed;
			if (CurrCoins > IncressCoins) {CurrCoins = IncressCoins;}
			if (ChangeText != null) {
				
				if (MinVal) {
					ChangeText.text = "-" + CurrCoins;
				}else{
					ChangeText.text = "" + CurrCoins;}
			}
			else if (ChangeImg != null) {
				ChangeImg.fillAmount = CurrCoins;
			}
			
			
			yield return new WaitForEndOfFrame();
			StartCoroutine(UIAnimationFunc(MinVal, ChangeText, ChangeImg, CurrCoins, IncressCoins,Speed));
		}
		else
		{
			// At or above the target the step goes down instead, clamped from below at the target.
			CurrCoins = CurrCoins - Speed;
			if (CurrCoins < IncressCoins) {CurrCoins = IncressCoins;}
			if (ChangeText != null) {
				
				if (MinVal) {
					ChangeText.text = "-" + CurrCoins;
				}else{
					ChangeText.text = "" + CurrCoins;}
			}
			else if (ChangeImg != null) {
				ChangeImg.fillAmount = CurrCoins;
			}
			
			yield return new WaitForEndOfFrame();
			StartCoroutine(UIAnimationFunc(MinVal, ChangeText, ChangeImg, CurrCoins, IncressCoins,Speed));
		}
	}
	
	/// <summary>
	/// Reloads the current scene. timeScale is reset because the results freeze or a pause leaves
	/// it at 0.
	/// </summary>
	public void GP_Con_ReplayBtnFunc()
	{
		Application.LoadLevelAsync (Application.loadedLevel);
		Time.timeScale = 1;	
	}
	/// <summary>
	/// Each results button restores timeScale and stores LastSceneName and CanvasBool in GlobalData
	/// before loading build index 1; only those two values differ between the buttons.
	/// </summary>
	public void GP_Con_LevelsBtnFunc()
	{
		Time.timeScale = 1;
		GlobalData.LastSceneName = "LevelScreen";
		GlobalData.CanvasBool=1;
		Application.LoadLevelAsync(1);
	}
	public void GP_Con_NextBtnFunc()
	{
		Time.timeScale = 1;
		GlobalData.LastSceneName = "PlayerSelect";
		GlobalData.CanvasBool=1;
		Application.LoadLevelAsync(1);
	}
	public void GP_Con_MenuBtnFunc()
	{
		Time.timeScale = 1;
		GlobalData.LastSceneName = "MenuScreen";
		GlobalData.CanvasBool=0;
		Application.LoadLevelAsync(1);
	}
	
	/// <summary>
	/// Cambool true means Camera1 is active; each press swaps which camera is on.
	/// </summary>
	public void GP_CameraBtnFunc(){
		if (Cambool) {
			Camera1.SetActive (false);
			Camera2.SetActive(true);
			Cambool = false;
			
		} else if(!Cambool) {
			Camera1.SetActive (true);
			Camera2.SetActive(false);
			Cambool = true;
		}
	}

	/// <summary>
	/// Stops the clock and time even when Pausebool is false. Only once it is set does this also
	/// show an ad, slide in the pause screen, mute sounds, and for the active set make rigidbodies
	/// kinematic and disable animators so the horses hold still.
	/// </summary>
	public void GP_PauseBtnFunc()
	{
		TimeStart = false;
		if (Pausebool) {
			AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Bottom, false, false, true, false, false, false);
			GlobalData.iGamePause = true;
			GP_PauseScreen.SetActive(true);
			AllHorsSoundObj.SetActive (false);
			GamePlayBGSoundObj.SetActive (false);
			if(GlobalData.iHorseNo==0)
			{
				for (int i = 0; i < AllHorsesRigi.Count; i++) {
					AllHorsesRigi [i].isKinematic = true;
					AllHorseScripts [i].HorseAnim.enabled = false;
				}
				// ignoretimescale is needed because timeScale is set to 0 at the end of this
				// method.
				iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", 0,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
				
			}else if(GlobalData.iHorseNo==1)
			{
				for (int i = 0; i < AllHorsesRigi1.Count; i++) {
					AllHorsesRigi1 [i].isKinematic = true;
					AllHorseScripts1 [i].HorseAnim.enabled = false;
				}
				iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", 0,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
				
			}else if(GlobalData.iHorseNo==2)
			{
				for (int i = 0; i < AllHorsesRigi2.Count; i++) {
					AllHorsesRigi2 [i].isKinematic = true;
					AllHorseScripts2 [i].HorseAnim.enabled = false;
				}
				iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", 0,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
				
			}else if(GlobalData.iHorseNo==3)
			{
				for (int i = 0; i < AllHorsesRigi3.Count; i++) {
					AllHorsesRigi3 [i].isKinematic = true;
					AllHorseScripts3 [i].HorseAnim.enabled = false;
				}
				iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", 0,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
				
			}else if(GlobalData.iHorseNo==4)
			{
				for (int i = 0; i < AllHorsesRigi4.Count; i++) {
					AllHorsesRigi4 [i].isKinematic = true;
					AllHorseScripts4 [i].HorseAnim.enabled = false;
				}
				iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", 0,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
				
			}
		}
		Time.timeScale = 0;	
	}
	/// <summary>
	/// Reverses GP_PauseBtnFunc for the active set. It uses the sound objects directly, so it must
	/// follow a pause made after the race started.
	/// </summary>
	public void GP_ResumeBtnFunc()
	{
		Time.timeScale = 1;
		TimeStart = true;
		GlobalData.iGamePause = false;
		AllHorsSoundObj.SetActive (true);
		GamePlayBGSoundObj.SetActive (true);
		
		if(GlobalData.iHorseNo==0)
		{
			for (int i = 0; i < AllHorsesRigi.Count; i++) {
				AllHorsesRigi [i].isKinematic = false;
				AllHorseScripts [i].HorseAnim.enabled = true;
			}
			// The parent CanvasScaler's reference height puts the pause screen one canvas height
			// above its shown spot, e.g. y 1080 for a 1920 by 1080 reference; the parent must
			// carry a CanvasScaler.
			float CanvasHeight = GP_PauseScreen.transform.parent.transform.GetComponent<CanvasScaler>().referenceResolution.y;
			iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", CanvasHeight,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
			
		}else if(GlobalData.iHorseNo==1)
		{
			for (int i = 0; i < AllHorsesRigi1.Count; i++) {
			AllHorsesRigi1 [i].isKinematic = false;
			AllHorseScripts1 [i].HorseAnim.enabled = true;
			}
			float CanvasHeight = GP_PauseScreen.transform.parent.transform.GetComponent<CanvasScaler>().referenceResolution.y;
			iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", CanvasHeight,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
			
		}else if(GlobalData.iHorseNo==2)
		{
			for (int i = 0; i < AllHorsesRigi2.Count; i++) {
			AllHorsesRigi2 [i].isKinematic = false;
			AllHorseScripts2 [i].HorseAnim.enabled = true;
			}
			float CanvasHeight = GP_PauseScreen.transform.parent.transform.GetComponent<CanvasScaler>().referenceResolution.y;
			iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", CanvasHeight,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
			
		}else if(GlobalData.iHorseNo==3)
		{
			for (int i = 0; i < AllHorsesRigi3.Count; i++) {
			AllHorsesRigi3 [i].isKinematic = false;
			AllHorseScripts3 [i].HorseAnim.enabled = true;
			}
			float CanvasHeight = GP_PauseScreen.transform.parent.transform.GetComponent<CanvasScaler>().referenceResolution.y;
			iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", CanvasHeight,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
		}else if(GlobalData.iHorseNo==4)
		{
			for (int i = 0; i < AllHorsesRigi4.Count; i++) {
			AllHorsesRigi4 [i].isKinematic = false;
			AllHorseScripts4 [i].HorseAnim.enabled = true;
			}
			float CanvasHeight = GP_PauseScreen.transform.parent.transform.GetComponent<CanvasScaler>().referenceResolution.y;
			iTween.MoveTo(GP_PauseScreen.gameObject, iTween.Hash("y", CanvasHeight,"islocal",true, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo,"ignoretimescale", true));
		}


	}

	/// <summary>
	/// Opens the store listing through Application.OpenURL.
	/// </summary>
	public void OnMore (){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.TheAnimalRacing");
	}

	
	/// <summary>
	/// These forward the control choice to FirstScript's handlers of the same name.
	/// </summary>
	public void SS_ButtonBtnFunc()
	{
		FirstScript.Instance.SS_ButtonBtnFunc();
	}
	public void SS_AccelerometerBtnFunc()
	{
		FirstScript.Instance.SS_AccelerometerBtnFunc();
	}
}
