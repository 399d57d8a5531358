/*
 * Drives the main menu scene: it picks which screen in AllScreens to show on load, lets the player
 * page through five horses and buy them with coins stored in PlayerPrefs, and opens the settings
 * and store panels held by FirstScript. Start chooses the screen from GlobalData.CanvasBool,
 * whether a player name is saved, and GlobalData.LastSceneName; index-based switches happen at
 * once, while ChangeEnumFunc switches by name after yielding. GlobalData.iHorseNo and moveIndx
 * move together as the selected horse. SetHorseNJockyValFunc turns that selection into button
 * states, price text, jockey texture and stat bars, and LateUpdate glides this object toward the
 * matching cube.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using GoogleMobileAds.Api;
//It Use To MainPage Scripts

public class MainMenuScripts : MonoBehaviour
{

    /// <summary>
    /// Cached in Awake so it is already set when Start uses it for the loading fade and the horse
    /// textures.
    /// </summary>
    FirstScript FirstScriptIn;
    public Image SpeedFillImg, StrengthFillImg, DiffFillImg;
    public static MainMenuScripts Instance;
    /// <summary>
    /// Horse prices indexed by GlobalData.iHorseNo, so it needs an entry for every horse index the
    /// arrows can reach.
    /// </summary>
    public List<int> BuyHorseCoinsList;
    public Renderer Horse_Body, Horse_LOD, Jockey_Body, Jockey_LOD;
    /// <summary>
    /// Screens are addressed both by list index (0 main menu path, 2 after returning from
    /// LevelScreen, 3 when no name is saved) and by GameObject name in SetAllScreensFunc, so
    /// reordering or renaming them changes which one appears.
    /// </summary>
    public List<GameObject> AllScreens = new List<GameObject>();

    public Button PS_Right, PS_Left;
    public Text SN_InputText, PS_BuyCoinsText;
    public Text PS_CoinTxt,PS_CoinTxt2;
    public GameObject PS_Next, PS_Buy;
    private bool smooth = true;
    /// <summary>
    /// Lerp factor per LateUpdate call: the object covers 12.5% of the remaining gap each frame, so
    /// the glide speed depends on frame rate.
    /// </summary>
    private float smoothSpeed = 0.125f;
    /// <summary>
    /// Added to the followed cube's position, so this object settles 6.5 units behind it on z.
    /// </summary>
    private Vector3 offset = new Vector3(0.0f, 0.0f, -6.5f);
    /// <summary>
    /// Index of the horse being viewed (0 to 4); chooses both the cube LateUpdate follows and the
    /// stat values FillAmountImg shows.
    /// </summary>
    public int moveIndx;
    public Transform Cube1, Cube2, Cube3, Cube4, Cube5;
    public GameObject Equip2, Equip3, Equip4, Equip5;
    public GameObject Unlocked2, Unlocked3, Unlocked4, Unlocked5;

    void Awake()
    {
        FirstScriptIn = FirstScript.Instance;
    }
    void Update()
    {
        // Re-read every frame so the coin labels reflect a purchase or any other change to the
        // stored "Coins" within one frame.
        PS_CoinTxt.text = PlayerPrefs.GetInt("Coins").ToString();
        PS_CoinTxt2.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    void Start()
    {

        SpeedFillImg.fillAmount = 1;
        StrengthFillImg.fillAmount = 1;
        DiffFillImg.fillAmount = 1;
        // The two calls differ only in which boolean flag is set, so each asks AllAdsScript for a
        // different ad at the bottom position.
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, true, false, false, false, false);
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, true, false, false, false);
        PS_CoinTxt.text = PlayerPrefs.GetInt("Coins").ToString();
        PS_CoinTxt2.text = PlayerPrefs.GetInt("Coins").ToString();
        // Instance is assigned only here, so other scripts that read MainMenuScripts.Instance
        // before this Start runs see null.
        Instance = this;

        // ChangeEnumFunc yields before switching, so these name-based choices take effect after
        // the rest of Start and override the index-based activations below.
        if (GlobalData.CanvasBool == 0 && PlayerPrefs.GetString("PlayerName") != string.Empty)
        {
            StartCoroutine(ChangeEnumFunc("MainMenu"));
        }
        else if (GlobalData.CanvasBool == 1)
        {
            StartCoroutine(ChangeEnumFunc("LevelSelect"));
        }
        else if (GlobalData.CanvasBool == 2)
        {
            moveIndx = 0;
            StartCoroutine(ChangeEnumFunc("PlayerSelect"));
        }
        // No saved name: reset the selection to the first horse, refresh each horse's
        // Unlocked/Equip pair from its stored flag, then show screen 3 alone and scale it up over
        // one second.
        if (PlayerPrefs.GetString("PlayerName") == string.Empty)
        {

            GlobalData.iHorseNo = 0;
            // Every pair is first forced to the locked look; the flag checks below then flip any
            // horse whose stored value is nonzero.
            Equip2.SetActive(false);
            Equip3.SetActive(false);
            Equip4.SetActive(false);
            Equip5.SetActive(false);

            Unlocked2.SetActive(true);
            Unlocked3.SetActive(true);
            Unlocked4.SetActive(true);
            Unlocked5.SetActive(true);

            if (PlayerPrefs.GetInt("Horse2") == 0)
            {
                Unlocked2.SetActive(true);
                Equip2.SetActive(false);
            }
            else
            {
                Unlocked2.SetActive(false);
                Equip2.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Horse3") == 0)
            {
                Unlocked3.SetActive(true);
                Equip3.SetActive(false);
            }
            else
            {
                Unlocked3.SetActive(false);
                Equip3.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Horse4") == 0)
            {
                Unlocked4.SetActive(true);
                Equip4.SetActive(false);
            }
            else
            {
                Unlocked4.SetActive(false);
                Equip4.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Horse5") == 0)
            {
                Unlocked5.SetActive(true);
                Equip5.SetActive(false);
            }
            else
            {
                Unlocked5.SetActive(false);
                Equip5.SetActive(true);
            }

            for (int i = 0; i < AllScreens.Count; i++)
            {
                if (i == 3)
                {
                    AllScreens[i].SetActive(true);
                }
                else
                {
                    AllScreens[i].SetActive(false);
                }
            }
            iTween.ScaleTo(AllScreens[3].gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
        }
        else
        {
            // A saved name shows screen 0 alone as the default.
            for (int i = 0; i < AllScreens.Count; i++)
            {
                if (i == 0)
                {
                    AllScreens[i].SetActive(true);
                }
                else
                {
                    AllScreens[i].SetActive(false);
                }
            }
        }


        StartCoroutine(FirstScriptIn.FadeIn(FirstScriptIn.LoadingScreen, 0f, 4f));
        // Coming back from LevelScreen resets the selection to the first horse and shows screen 2;
        // this runs after the name check and so replaces its choice.
        if (GlobalData.LastSceneName == "LevelScreen")
        {
            GlobalData.iHorseNo = 0;

            for (int i = 0; i < AllScreens.Count; i++)
            {
                if (i == 2)
                {
                    AllScreens[i].SetActive(true);
                }
                else
                {
                    AllScreens[i].SetActive(false);
                }
            }
            AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, true, false, false, false);


        }
        else if (GlobalData.LastSceneName == "MenuScreen")
        {
            for (int i = 0; i < AllScreens.Count; i++)
            {
                if (i == 0)
                {
                    AllScreens[i].SetActive(true);
                }
                else
                {
                    AllScreens[i].SetActive(false);
                }
            }
        }
        // The camera index follows whatever horse number the branches above left, so the view
        // opens on the selected horse.
        moveIndx = GlobalData.iHorseNo;
        SetHorseNJockyValFunc();

    }




    /// <summary>
    /// Refreshes the Unlocked/Equip pair of one horse from its stored flag; numbers other than 2 to
    /// 5 do nothing.
    /// </summary>
    public void AnimalSelection(int AnimalNo)
    {
        if (AnimalNo == 2)
        {
            if (PlayerPrefs.GetInt("Horse2") == 0)
            {
                Unlocked2.SetActive(true);
                Equip2.SetActive(false);
            }
            else
            {
                Unlocked2.SetActive(false);
                Equip2.SetActive(true);
            }
        }
        else if (AnimalNo == 3)
        {
            if (PlayerPrefs.GetInt("Horse3") == 0)
            {
                Unlocked3.SetActive(true);
                Equip3.SetActive(false);
            }
            else
            {
                Unlocked3.SetActive(false);
                Equip3.SetActive(true);
            }
        }
        else if (AnimalNo == 4)
        {
            if (PlayerPrefs.GetInt("Horse4") == 0)
            {
                Unlocked4.SetActive(true);
                Equip4.SetActive(false);
            }
            else
            {
                Unlocked4.SetActive(false);
                Equip4.SetActive(true);
            }
        }
        else if (AnimalNo == 5)
        {
            if (PlayerPrefs.GetInt("Horse5") == 0)
            {
                Unlocked5.SetActive(true);
                Equip5.SetActive(false);
            }
            else
            {
                Unlocked5.SetActive(false);
                Equip5.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Activates every screen whose GameObject name matches and hides the rest; an unmatched name
    /// leaves all screens hidden.
    /// </summary>
    public void SetAllScreensFunc(string NewScreenName)
    {
        for (int i = 0; i < AllScreens.Count; i++)
        {
            if (AllScreens[i].name == NewScreenName)
            {
                AllScreens[i].SetActive(true);
            }
            else
            {
                AllScreens[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Xpos and Ypos act only as on/off switches. The object jumps by DistanceX/DistanceY, waits
    /// TimeVal seconds, then tweens back to where it started in 0.5 s; e.g. at x = 10 with
    /// DistanceX = -5 it jumps to 5 and slides back to 10.
    /// </summary>
    IEnumerator MoveXYPosFunc(GameObject MoveObj, float Xpos, float Ypos, float DistanceX, float DistanceY, float TimeVal)
    {
        float currposX = MoveObj.transform.position.x;
        float currposY = MoveObj.transform.position.y;
        if (Xpos != 0)
        {
            MoveObj.transform.position = new Vector3(MoveObj.transform.position.x + DistanceX, MoveObj.transform.position.y, MoveObj.transform.position.z);
        }
        if (Ypos != 0)
        {
            MoveObj.transform.position = new Vector3(MoveObj.transform.position.x, MoveObj.transform.position.y + DistanceY, MoveObj.transform.position.z);
        }
        yield return new WaitForSeconds(TimeVal);
        iTween.MoveTo(MoveObj.gameObject, iTween.Hash("x", currposX, "y", currposY, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }


    public IEnumerator ChangeEnumFunc(string SelectScreen)//use to enable and disable the screens
    {
        // Defers the switch until after the current frame's callers finish.
        yield return new WaitForSeconds(0);
        SetAllScreensFunc(SelectScreen);

    }

    public void SetHorseNJockyValFunc()
    {

        // Horse index n maps to the PlayerPrefs key "Horse(n+1)": index 0 checks "Horse1", index 4
        // checks "Horse5". A value of 1 means owned. An index above 4 matches none of these and
        // falls to the buy branch.
        if (((GlobalData.iHorseNo == 0 && PlayerPrefs.GetInt("Horse1") == 1) || (GlobalData.iHorseNo == 1 && PlayerPrefs.GetInt("Horse2") == 1) || (GlobalData.iHorseNo == 2 && PlayerPrefs.GetInt("Horse3") == 1)
            || (GlobalData.iHorseNo == 3 && PlayerPrefs.GetInt("Horse4") == 1) || (GlobalData.iHorseNo == 4 && PlayerPrefs.GetInt("Horse5") == 1)))
        {
            PS_Next.SetActive(true);
            PS_Buy.SetActive(false);
            PS_BuyCoinsText.text = string.Empty;
        }
        else
        {
            PS_Next.SetActive(false);
            PS_Buy.SetActive(true);
            // Throws if iHorseNo is outside BuyHorseCoinsList.
            PS_BuyCoinsText.text = BuyHorseCoinsList[GlobalData.iHorseNo].ToString();
        }

        // Sets the jockey texture only when iHorseNo is a valid index of HorseTexture; otherwise
        // the texture stays as it was.
        for (int i = 0; i < FirstScriptIn.HorseTexture.Count; i++)
        {
            if (GlobalData.iHorseNo == i)
            {
                Jockey_Body.material.mainTexture = FirstScriptIn.JockyTexture[i];
            }
        }
        FillAmountImg();
        // Arrow bounds keep the index inside 0 to HorseTexture.Count - 1, because PS_LeftFunc and
        // PS_RightFunc themselves do no range check.
        if (GlobalData.iHorseNo == 0)
        {
            PS_Left.interactable = false;
            PS_Right.interactable = true;
        }
        else if (GlobalData.iHorseNo == FirstScriptIn.HorseTexture.Count - 1)
        {
            PS_Left.interactable = true;
            PS_Right.interactable = false;
        }
        else
        {
            PS_Left.interactable = true;
            PS_Right.interactable = true;
        }
    }

    /// <summary>
    /// Fixed stat-bar values per horse, keyed by moveIndx; any index outside 0 to 4 leaves the bars
    /// as they were, which is 1 after Start.
    /// </summary>
    public void FillAmountImg()
    {
        if (moveIndx == 0)
        {
            SpeedFillImg.fillAmount = 0.52f;
            StrengthFillImg.fillAmount = 0.6f;
            DiffFillImg.fillAmount = 0.45f;
        }
        else if (moveIndx == 1)
        {
            SpeedFillImg.fillAmount = 0.75f;
            StrengthFillImg.fillAmount = 0.83f;
            DiffFillImg.fillAmount = 0.6f;
        }
        else if (moveIndx == 2)
        {
            SpeedFillImg.fillAmount = 0.88f;
            StrengthFillImg.fillAmount = 0.6f;
            DiffFillImg.fillAmount = 0.74f;
        }
        else if (moveIndx == 3)
        {
            SpeedFillImg.fillAmount = 0.8f;
            StrengthFillImg.fillAmount = 0.8f;
            DiffFillImg.fillAmount = 0.8f;
        }
        else if (moveIndx == 4)
        {
            SpeedFillImg.fillAmount = 0.95f;
            StrengthFillImg.fillAmount = 0.87f;
            DiffFillImg.fillAmount = 0.7f;
        }
    }

    /// <summary>
    /// Plays the click sound, then opens a store listing page through the system URL handler.
    /// </summary>
    public void OnMore()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);

        Application.OpenURL("https://play.google.com/store/apps/details?id=" + "com.example.TheAnimalRacing");
    }


    public void PS_BuyBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        // The full price may be spent: with 500 coins and a price of 300 at iHorseNo 2, Coins
        // becomes 200 and "Horse3" is set to 1.
        if (PlayerPrefs.GetInt("Coins") >= BuyHorseCoinsList[GlobalData.iHorseNo])
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - BuyHorseCoinsList[GlobalData.iHorseNo]);
            if (GlobalData.iHorseNo == 0)
            {
                PlayerPrefs.SetInt("Horse1", 1);
            }
            else if (GlobalData.iHorseNo == 1)
            {
                PlayerPrefs.SetInt("Horse2", 1);
            }
            else if (GlobalData.iHorseNo == 2)
            {
                PlayerPrefs.SetInt("Horse3", 1);
            }
            else if (GlobalData.iHorseNo == 3)
            {
                PlayerPrefs.SetInt("Horse4", 1);
            }
            else if (GlobalData.iHorseNo == 4)
            {
                PlayerPrefs.SetInt("Horse5", 1);
            }
            // Refreshing swaps the Buy button for Next now that the ownership flag is set.
            SetHorseNJockyValFunc();
        }
        else
        {
            // Not enough coins opens the store panel after a one-second delay.
            StartCoroutine(PS_BuyBtnEnum());
        }
    }
    /// <summary>
    /// Runs after all Update calls, so the glide uses the latest moveIndx. Each frame moves toward
    /// the target cube plus offset; e.g. 8 units away becomes 7 after one frame at 0.125. An index
    /// outside 0 to 4 leaves the object where it is.
    /// </summary>
    void LateUpdate()
    {
        if (moveIndx == 0)
        {
            Vector3 position = Cube1.transform.position + this.offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, position, smoothSpeed);
            }
            else
            {
                transform.position = position;
            }
        }
        if (moveIndx == 1)
        {
            Vector3 position = Cube2.transform.position + this.offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, position, smoothSpeed);
            }
            else
            {
                transform.position = position;
            }
        }
        if (moveIndx == 2)
        {
            Vector3 position = Cube3.transform.position + this.offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, position, smoothSpeed);
            }
            else
            {
                transform.position = position;
            }
        }
        if (moveIndx == 3)
        {
            Vector3 position = Cube4.transform.position + this.offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, position, smoothSpeed);
            }
            else
            {
                transform.position = position;
            }
        }
        if (moveIndx == 4)
        {
            Vector3 position = Cube5.transform.position + this.offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, position, smoothSpeed);
            }
            else
            {
                transform.position = position;
            }
        }
    }
    public IEnumerator PS_BuyBtnEnum()
    {
        yield return new WaitForSeconds(1f);
        // Opened without the loading fade used by the main menu store button.
        FirstScriptIn.StoreScreen.SetActive(true);
    }

    public void BuyBtn()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        FirstScriptIn.StoreScreen.SetActive(true);
    }


    #region PlayerSelect

    public void MM_PlayBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(ChangeEnumFunc("PlayerSelect"));
    }
    public void PS_RightFunc()
    {
        // moveIndx and iHorseNo are changed in step, so the camera target, the stat bars and the
        // ownership check all refer to the same horse.
        moveIndx = moveIndx + 1;
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.HurdleDropSound, transform);
        GlobalData.iHorseNo = GlobalData.iHorseNo + 1;
        SetHorseNJockyValFunc();
    }
    public void PS_LeftFunc()
    {
        moveIndx = moveIndx - 1;
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.HurdleDropSound, transform);
        GlobalData.iHorseNo = GlobalData.iHorseNo - 1;
        SetHorseNJockyValFunc();
    }
    public void PS_NextBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(ChangeEnumFunc("LevelSelect"));
        // Same ad request as the second call in Start, made when moving on to level selection.
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, true, false, false, false);
      
    }
    public void PS_BackBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(ChangeEnumFunc("MainMenu"));
    }
    #endregion

    #region LevelSelect
    public void LS_BackBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(ChangeEnumFunc("PlayerSelect"));
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, true, false, false, false);
      
    }
    #endregion
    #region NameScreen
    public void SN_OKBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        // Once a name is stored, Start skips the first-run screen 3 path on later loads.
        PlayerPrefs.SetString("PlayerName", SN_InputText.text);
        StartCoroutine(ChangeEnumFunc("MainMenu"));
    }
    #endregion
    #region MainMenu

    public void MM_SettingBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(MM_SettingBtnEnum());
    }

    public IEnumerator MM_SettingBtnEnum()
    {

        // Starts the fade on the loading screen, waits one second, resets and opens the settings
        // panel, then fades the loading screen back.
        StartCoroutine(FirstScriptIn.FadeOut(FirstScriptIn.LoadingScreen, 1f, 4f));
        yield return new WaitForSeconds(1);
        FirstScriptIn.ResetSettingScreenFunc();
        StartCoroutine(FirstScriptIn.FadeIn(FirstScriptIn.LoadingScreen, 0f, 4f));
        FirstScriptIn.SettingScreen.SetActive(true);

    }

    public void MM_StoreBtnBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, transform);
        StartCoroutine(MM_StoreBtnBtnEnum());


    }
    public IEnumerator MM_StoreBtnBtnEnum()
    {

        // Same fade-wait-fade sequence as settings, but the store panel is shown before the fade
        // back starts.
        StartCoroutine(FirstScriptIn.FadeOut(FirstScriptIn.LoadingScreen, 1f, 4f));
        yield return new WaitForSeconds(1);
        FirstScriptIn.StoreScreen.SetActive(true);
        StartCoroutine(FirstScriptIn.FadeIn(FirstScriptIn.LoadingScreen, 0f, 4f));
    }


    #endregion
}
