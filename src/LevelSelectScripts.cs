/*
 * Drives a five-track selection screen whose purchases and unlocks are stored in PlayerPrefs. Each
 * TrackNNClickFunc plays a click sound, leaves only the clicked track's button interactable,
 * resets every panel through AllLapTrackClose and records the track in ModeNo. It then shows that
 * track's lap panel with its lap-2 and lap-3 locks, or, for a track whose "TrackN" key is 0, a buy
 * button and unlock image. A lap handler, TrackNAllLap, copies the lap number and a coin value
 * from BitCoinsList into GlobalData and shows LoadingObj, while AllTrackEnum1 picks the scene from
 * ModeNo. The LS_BuyBtnFunc methods spend the "Coins" balance to set a "TrackN" key, or open the
 * store screen through FirstScriptIn when the balance is short.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

	public class LevelSelectScripts : MonoBehaviour 
{

	/// <summary>
	/// Copied from FirstScript.Instance in Start; the buy methods use it only to reach StoreScreen
	/// when coins run short.
	/// </summary>
	public FirstScript FirstScriptIn;
	
	/// <summary>
	/// Static handle to the live instance, assigned in Start, so it is null until this component's
	/// Start has run.
	/// </summary>
	public static LevelSelectScripts Instance;

	public int MaxLapNo;

	/// <summary>
	/// The selected track, 1 to 5. Start selects track 1.
	/// </summary>
	public int ModeNo;
	
	public GameObject LoadingObj;

	public Text LS_LapText, LS_CoinText;

	/// <summary>
	/// Read in two ways: entry iLapno-1 is the coin value stored for a chosen lap, and entries 0 to
	/// 3 are the prices of tracks 2 to 5 in the buy methods, so changing an entry affects both
	/// uses.
	/// </summary>
	public List<int> BitCoinsList;

	public GameObject Lap01_1,Lap01_2,Lap01_3;
	public GameObject Lap02_1,Lap02_2,Lap02_3;
	public GameObject Lap03_1,Lap03_2,Lap03_3;
	public GameObject Lap04_1,Lap04_2,Lap04_3;
	public GameObject Lap05_1,Lap05_2,Lap05_3;
	
	public GameObject Track01,Track02,Track03,Track04,Track05;
	
	/// <summary>
	/// Indexed by ModeNo - 1, so it needs at least five entries, one per track.
	/// </summary>
	public List <GameObject> HighlightImg = new List <GameObject>();
	/// <summary>
	/// One lap panel per track, index 0 for track 1 up to index 4 for track 5; panels are shown by
	/// scaling to 1 and hidden by scaling to 0.
	/// </summary>
	public List <GameObject> LapPanel = new List <GameObject>();
	/// <summary>
	/// Entry i pairs with LS_BuyBtn[i]; AllLapTrackClose indexes this list using LS_BuyBtn's count,
	/// so it must be at least as long.
	/// </summary>
	public List <GameObject> UnlockImg = new List <GameObject>();
	/// <summary>
	/// Buy buttons for tracks 2 to 5 at indices 0 to 3; track 1 has none, as it is never checked
	/// for purchase.
	/// </summary>
	public List <GameObject> LS_BuyBtn = new List <GameObject>();

	/// <summary>
	/// For track N, lockN_2 and lockN_3 cover laps 2 and 3 and are hidden when "ModeN_2" or
	/// "ModeN_3" is 1.
	/// </summary>
	public GameObject lock1_2,lock1_3;
	public GameObject lock2_2,lock2_3;
	public GameObject lock3_2,lock3_3;
	public GameObject lock4_2,lock4_3;
	public GameObject lock5_2,lock5_3;

	/// <summary>
	/// Calling GetComponent&lt;Button&gt;() on these returns the Button itself, so the handlers are
	/// toggling interactable on these fields.
	/// </summary>
	public Button track1Img, track2Img, track3Img, track4Img, track5Img;
	/// <summary>
	/// Opens in the track-1 state that Track01ClickFunc would produce, without the panel animation
	/// or click sound: button 1 interactable, highlight 0 shown, ModeNo 1.
	/// </summary>
	void Start()
	{
		track1Img.GetComponent<Button>().interactable = true;
		track2Img.GetComponent<Button>().interactable = false;
		track3Img.GetComponent<Button>().interactable = false;
		track4Img.GetComponent<Button>().interactable = false;
		track5Img.GetComponent<Button>().interactable = false;

		Instance = this;
		LoadingObj.SetActive (false);

		HighlightImg [0].SetActive (true);
		ModeNo = 1;

		FirstScriptIn = FirstScript.Instance;
	}

	/// <summary>
	/// Resets the screen before a new track is shown: all five lap panels shrink to zero over one
	/// second, every highlight is turned off, and buy buttons with their unlock images snap to zero
	/// because their tween time is 0. Callers must turn on the new highlight after this call, or it
	/// would be switched off again.
	/// </summary>
	public void AllLapTrackClose()
	{
		// Uses fixed indices 0 to 4, so LapPanel needs five entries.
		iTween.ScaleTo (LapPanel[0].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",1f,"easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (LapPanel[1].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",1f,"easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (LapPanel[2].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",1f,"easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (LapPanel[3].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",1f,"easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (LapPanel[4].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",1f,"easetype", iTween.EaseType.spring));
		
		for (int i = 0; i<HighlightImg.Count; i++) 
		{
			HighlightImg[i].SetActive(false);
		}

		for (int i = 0; i<LS_BuyBtn.Count; i++) 
		{
			iTween.ScaleTo (LS_BuyBtn[i].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",0f,"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (UnlockImg[i].gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",0f,"easetype", iTween.EaseType.spring));
		}
	}

	public void Track01ClickFunc()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		track1Img.GetComponent<Button>().interactable = true;
		track2Img.GetComponent<Button>().interactable = false;
		track3Img.GetComponent<Button>().interactable = false;
		track4Img.GetComponent<Button>().interactable = false;
		track5Img.GetComponent<Button>().interactable = false;

		AllLapTrackClose ();
		ModeNo = 1;
		HighlightImg [ModeNo - 1].SetActive (true);
		
		// Track 1 makes no "Track1" purchase check, unlike tracks 2 to 5, so its panel always
		// opens.
		iTween.ScaleTo (LapPanel[0].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
		// ignoretimescale lets the slide to local y 30 play even when Time.timeScale is 0.
		iTween.MoveTo (LapPanel[0].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
		
		// PlayerPrefs.GetInt returns 0 for a key never set, so a fresh install shows both locks. A
		// stored value other than 0 or 1 matches neither branch and leaves the lock's scale as it
		// was. Track 1 hides its locks by scaling to 0, whereas tracks 2 to 5 deactivate theirs.
		if ((PlayerPrefs.GetInt("Mode1_2") == 1))
		{
			iTween.ScaleTo (lock1_2.gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",0f,"easetype", iTween.EaseType.spring));
		}
		else if ((PlayerPrefs.GetInt("Mode1_2") == 0))
		{
			iTween.ScaleTo (lock1_2.gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
		}
		
		if ((PlayerPrefs.GetInt("Mode1_3") == 1))
		{
			iTween.ScaleTo (lock1_3.gameObject, iTween.Hash ("x", 0f, "y", 0f, "z", 0f,"time",0f,"easetype", iTween.EaseType.spring));
		}
		else if ((PlayerPrefs.GetInt("Mode1_3") == 0))
		{
			iTween.ScaleTo (lock1_3.gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
		}
	}
	
	/// <summary>
	/// Same flow as Track01ClickFunc, plus a gate on "Track2" that chooses between the buy prompt
	/// and the lap panel.
	/// </summary>
	public void Track02ClickFunc()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		track1Img.GetComponent<Button>().interactable = false;
		track2Img.GetComponent<Button>().interactable = true;
		track3Img.GetComponent<Button>().interactable = false;
		track4Img.GetComponent<Button>().interactable = false;
		track5Img.GetComponent<Button>().interactable = false;

		AllLapTrackClose ();
		ModeNo = 2;
		HighlightImg [ModeNo - 1].SetActive (true);
		// A missing "Track2" key reads as 0, so track 2 starts locked; its lap panel then stays at
		// the zero scale AllLapTrackClose gave it, and only buy button 0 and unlock image 0 grow
		// to 0.8 scale.
		if(PlayerPrefs.GetInt("Track2") == 0)
		{
			iTween.ScaleTo (LS_BuyBtn[0].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (UnlockImg[0].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
		}
		else
		{
			iTween.ScaleTo (LapPanel[1].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
			iTween.MoveTo (LapPanel[1].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));

			// Locks for tracks 2 to 5 are toggled with SetActive, so their scale is never touched
			// here.
			if ((PlayerPrefs.GetInt("Mode2_2") == 1))
			{
				lock2_2.SetActive(false);
				print("@@@@@@@@@@@@@@@@@@@@Track02ClickFunc === "+PlayerPrefs.GetInt("Mode2_2"));
			}
			else if ((PlayerPrefs.GetInt("Mode2_2") == 0))
			{
				lock2_2.SetActive(true);
			}
			
			if ((PlayerPrefs.GetInt("Mode2_3") == 1))
			{
				lock2_3.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode2_3") == 0))
			{
				lock2_3.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Same as Track02ClickFunc for track 3, using index 1 of LS_BuyBtn and UnlockImg and index 2
	/// of LapPanel.
	/// </summary>
	public void Track03ClickFunc()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		track1Img.GetComponent<Button>().interactable = false;
		track2Img.GetComponent<Button>().interactable = false;
		track3Img.GetComponent<Button>().interactable = true;
		track4Img.GetComponent<Button>().interactable = false;
		track5Img.GetComponent<Button>().interactable = false;

		AllLapTrackClose ();
		ModeNo = 3;
		HighlightImg [ModeNo - 1].SetActive (true);
		if(PlayerPrefs.GetInt("Track3") == 0)
		{
			iTween.ScaleTo (LS_BuyBtn[1].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (UnlockImg[1].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
		}
		else
		{
			iTween.ScaleTo (LapPanel[2].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
			iTween.MoveTo (LapPanel[2].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
			
			if ((PlayerPrefs.GetInt("Mode3_2") == 1))
			{
				lock3_2.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode3_2") == 0))
			{
				lock3_2.SetActive(true);
			}
			
			if ((PlayerPrefs.GetInt("Mode3_3") == 1))
			{
				lock3_3.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode3_3") == 0))
			{
				lock3_3.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Track 4 version: buy index 2, panel index 3, keys "Track4", "Mode4_2" and "Mode4_3".
	/// </summary>
	public void Track04ClickFunc()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		track1Img.GetComponent<Button>().interactable = false;
		track2Img.GetComponent<Button>().interactable = false;
		track3Img.GetComponent<Button>().interactable = false;
		track4Img.GetComponent<Button>().interactable = true;
		track5Img.GetComponent<Button>().interactable = false;

		AllLapTrackClose ();
		ModeNo = 4;
		HighlightImg [ModeNo - 1].SetActive (true);
		if(PlayerPrefs.GetInt("Track4") == 0)
		{
			iTween.ScaleTo (LS_BuyBtn[2].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (UnlockImg[2].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
		}
		else
		{
			iTween.ScaleTo (LapPanel[3].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
			iTween.MoveTo (LapPanel[3].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
			
			if ((PlayerPrefs.GetInt("Mode4_2") == 1))
			{
				lock4_2.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode4_2") == 0))
			{
				lock4_2.SetActive(true);
			}
			
			if ((PlayerPrefs.GetInt("Mode4_3") == 1))
			{
				lock4_3.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode4_3") == 0))
			{
				lock4_3.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Track 5 version: buy index 3, panel index 4, keys "Track5", "Mode5_2" and "Mode5_3".
	/// </summary>
	public void Track05ClickFunc()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		track1Img.GetComponent<Button>().interactable = false;
		track2Img.GetComponent<Button>().interactable = false;
		track3Img.GetComponent<Button>().interactable = false;
		track4Img.GetComponent<Button>().interactable = false;
		track5Img.GetComponent<Button>().interactable = true;

		AllLapTrackClose ();
		ModeNo = 5;
		HighlightImg [ModeNo - 1].SetActive (true);
		if(PlayerPrefs.GetInt("Track5") == 0)
		{
			iTween.ScaleTo (LS_BuyBtn[3].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
			iTween.ScaleTo (UnlockImg[3].gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "z", 0.8f,"time",0.8f,"easetype", iTween.EaseType.spring));
		}
		else
		{
			iTween.ScaleTo (LapPanel[4].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
			iTween.MoveTo (LapPanel[4].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
			
			if ((PlayerPrefs.GetInt("Mode5_2") == 1))
			{
				lock5_2.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode5_2") == 0))
			{
				lock5_2.SetActive(true);
			}
			
			if ((PlayerPrefs.GetInt("Mode5_3") == 1))
			{
				lock5_3.SetActive(false);
			}
			else if ((PlayerPrefs.GetInt("Mode5_3") == 0))
			{
				lock5_3.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Takes a 1-based lap number. For example, iLapno 3 stores BitCoinsList[2] in
	/// GlobalData.LapBitCoins and 3 in GlobalData.iLapNo. A lap of 0 or beyond the list's count
	/// throws ArgumentOutOfRangeException before either field changes.
	/// </summary>
	public void Track1AllLap(int iLapno)
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		GlobalData.LapBitCoins = BitCoinsList[iLapno-1];
		GlobalData.iLapNo = iLapno;
		// Only shows the loading object; the scene is chosen from ModeNo in AllTrackEnum1, not
		// from which lap handler ran.
		LoadingObj.SetActive (true);
	}
	
	/// <summary>
	/// Same as Track1AllLap, with two console prints of the lap number.
	/// </summary>
	public void Track2AllLap(int iLapno)
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		GlobalData.LapBitCoins = BitCoinsList[iLapno-1];
		GlobalData.iLapNo = iLapno;
		print("CLICK======="+iLapno);
		print("GlobalData.iLapNo======="+GlobalData.iLapNo);
		LoadingObj.SetActive (true);
	}
	
	/// <summary>
	/// Writes iLapNo before the list lookup, so an out-of-range lap still updates GlobalData.iLapNo
	/// while LapBitCoins keeps its previous value; Track4AllLap and Track5AllLap use the same
	/// order.
	/// </summary>
	public void Track3AllLap(int iLapno)
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		GlobalData.iLapNo = iLapno;
		GlobalData.LapBitCoins = BitCoinsList[iLapno-1];
		LoadingObj.SetActive (true);
	}
	
	public void Track4AllLap(int iLapno)
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		GlobalData.iLapNo = iLapno;
		GlobalData.LapBitCoins = BitCoinsList[iLapno-1];
		LoadingObj.SetActive (true);
	}

	public void Track5AllLap(int iLapno)
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		GlobalData.iLapNo = iLapno;
		GlobalData.LapBitCoins = BitCoinsList[iLapno-1];
		LoadingObj.SetActive (true);
	}
	
	/// <summary>
	/// ModeNo 1 to 5 maps to build index ModeNo + 1, so track 1 loads scene 2 and track 5 loads
	/// scene 6. Any other ModeNo loads nothing.
	/// </summary>
	public void AllTrackEnum1()
	{
		// ModeNo holds the track clicked last, because each click handler sets it before checking
		// whether that track is bought.
		if (ModeNo == 1) 
		{
			Application.LoadLevelAsync(2);
		} 
		else if (ModeNo == 2) 
		{
			Application.LoadLevelAsync(3);
		} 
		else if (ModeNo == 3) 
		{
			Application.LoadLevelAsync(4);
		} 
		else if (ModeNo == 4) 
		{
			Application.LoadLevelAsync(5);
		} 
		else if (ModeNo == 5) 
		{
			Application.LoadLevelAsync(6);
		} 
	}

	/// <summary>
	/// Buys track 2 at the price BitCoinsList[0].
	/// </summary>
	public void LS_BuyBtnFunc2()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		// Equality is enough: with 300 coins and a price of 300 the purchase goes through and
		// leaves 0.
		if (PlayerPrefs.GetInt ("Coins") >= BitCoinsList [0]) 
		{
			// Example: a balance of 500 and a price of 300 store 200 under "Coins".
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") -BitCoinsList [0]));
			PlayerPrefs.SetInt("Track2",1);

			// These are hidden by deactivating, not scaling; AllLapTrackClose only scales them, so
			// they stay hidden on later clicks.
			LS_BuyBtn[0].SetActive(false);
			UnlockImg[0].SetActive(false);

			// The panel opens at once only if track 2 is still the selected track; otherwise it
			// appears on the next Track02ClickFunc, which then reads "Track2" as 1.
			if(ModeNo == 2 && PlayerPrefs.GetInt("Track2") == 1)
			{
				iTween.ScaleTo (LapPanel[1].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
				iTween.MoveTo (LapPanel[1].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
				
				if ((PlayerPrefs.GetInt("Mode2_2") == 1))
				{
					lock2_2.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode2_2") == 0))
				{
					lock2_2.SetActive(true);
				}
				
				if ((PlayerPrefs.GetInt("Mode2_3") == 1))
				{
					lock2_3.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode2_3") == 0))
				{
					lock2_3.SetActive(true);
				}

			}
		}
		else
		{
			// With a short balance nothing is spent or saved; only the store screen is shown.
			FirstScriptIn.StoreScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Track 3 purchase, priced at BitCoinsList[1]; opens LapPanel[2] only when ModeNo is 3.
	/// </summary>
	public void LS_BuyBtnFunc3()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		if (PlayerPrefs.GetInt ("Coins") >= BitCoinsList [1]) 
		{
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") -BitCoinsList [1]));
			PlayerPrefs.SetInt("Track3",1);
			
			LS_BuyBtn[1].SetActive(false);
			UnlockImg[1].SetActive(false);
			
			if(ModeNo == 3 && PlayerPrefs.GetInt("Track3") == 1)
			{
				iTween.ScaleTo (LapPanel[2].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
				iTween.MoveTo (LapPanel[2].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
				
				if ((PlayerPrefs.GetInt("Mode3_2") == 1))
				{
					lock3_2.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode3_2") == 0))
				{
					lock3_2.SetActive(true);
				}
				
				if ((PlayerPrefs.GetInt("Mode3_3") == 1))
				{
					lock3_3.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode3_3") == 0))
				{
					lock3_3.SetActive(true);
				}
				
			}
		}
		else
		{
			FirstScriptIn.StoreScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Track 4 purchase, priced at BitCoinsList[2]; opens LapPanel[3] only when ModeNo is 4.
	/// </summary>
	public void LS_BuyBtnFunc4()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		if (PlayerPrefs.GetInt ("Coins") >= BitCoinsList [2]) 
		{
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") -BitCoinsList [2]));
			PlayerPrefs.SetInt("Track4",1);
			
			LS_BuyBtn[2].SetActive(false);
			UnlockImg[2].SetActive(false);
			
			if(ModeNo == 4 && PlayerPrefs.GetInt("Track4") == 1)
			{
				iTween.ScaleTo (LapPanel[3].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
				iTween.MoveTo (LapPanel[3].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
				
				if ((PlayerPrefs.GetInt("Mode4_2") == 1))
				{
					lock4_2.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode4_2") == 0))
				{
					lock4_2.SetActive(true);
				}
				
				if ((PlayerPrefs.GetInt("Mode4_3") == 1))
				{
					lock4_3.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode4_3") == 0))
				{
					lock4_3.SetActive(true);
				}
				
			}
		}
		else
		{
			FirstScriptIn.StoreScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Track 5 purchase, priced at BitCoinsList[3]; opens LapPanel[4] only when ModeNo is 5.
	/// </summary>
	public void LS_BuyBtnFunc5()
	{
		SoundScripts.Instance.CreateSound (SoundScripts.Instance.BtnClick, this.transform);
		if (PlayerPrefs.GetInt ("Coins") >= BitCoinsList [3]) 
		{
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") -BitCoinsList [3]));
			PlayerPrefs.SetInt("Track5",1);
			
			LS_BuyBtn[3].SetActive(false);
			UnlockImg[3].SetActive(false);
			
			if(ModeNo == 5 && PlayerPrefs.GetInt("Track5") == 1)
			{
				iTween.ScaleTo (LapPanel[4].gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f,"time",1f,"easetype", iTween.EaseType.spring));
				iTween.MoveTo (LapPanel[4].gameObject, iTween.Hash ("y", 30f,"islocal",true,"time",1f,"easetype", iTween.EaseType.easeOutExpo,"ignoretimescale",true));
				
				if ((PlayerPrefs.GetInt("Mode5_2") == 1))
				{
					lock5_2.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode5_2") == 0))
				{
					lock5_2.SetActive(true);
				}
				
				if ((PlayerPrefs.GetInt("Mode5_3") == 1))
				{
					lock5_3.SetActive(false);
				}
				else if ((PlayerPrefs.GetInt("Mode5_3") == 0))
				{
					lock5_3.SetActive(true);
				}
				
			}
		}
		else
		{
			FirstScriptIn.StoreScreen.SetActive(true);
		}
	}
}
