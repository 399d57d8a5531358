using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using TheNextFlow.UnityPlugins;

/// <summary>
/// Handles the store panel: buying adds coins to the saved total, closing hides the panel after a
/// short delay, and the video option either shows an ad or opens a native alert when there is no
/// connection.
/// </summary>
public class StoreScreen : MonoBehaviour {

    public FirstScript FirstScriptIn;
    public static StoreScreen Instance;

    // Use this for initialization
    void Start ()
    {
        // Instance is set in Start rather than Awake, so it is null for code that runs before this
        // object's first frame.
        Instance = this;
    }
    
    public void SS_BuyCoinsFunc(int CoinsVal)
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, this.transform);
        // GetInt returns 0 for a missing key, so the first purchase of 500 saves 500, and a later
        // one with 100 already saved gives 600.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + CoinsVal);
    }

    public void SS_CloseBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, this.transform);
        StartCoroutine(SS_CloseBtnEnum());
    }

    public IEnumerator SS_CloseBtnEnum()
    {
        // Waits a tenth of a second before hiding the store panel, so the button press plays out
        // first.
        yield return new WaitForSeconds(0.1f);
        FirstScriptIn.StoreScreen.SetActive(false);
    }

    public void videoAdd()
    {
        if (AllAdsScript.Instance.IsInternetConnection())
        {
            // With a connection, requests a bottom-positioned ad with only the fifth flag set.
            AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom,
                                             false,
                                             false,
                                             false,
                                             true,
                                             false,false);
        }
        else
        {
            // Without a connection, opens a native OK dialog whose callback only writes a log
            // line.
            MobileNativePopups.OpenAlertDialog("InternetConnection", "No InternetConnection...", "OK", () =>
            {
                Debug.Log("OK was pressed");
            });
        }
    }
}
