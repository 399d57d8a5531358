/*
 * Starts an ad through the shared AllAdsScript singleton as soon as this object starts, asking for
 * a bottom-positioned ad with only the third flag enabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAddddss : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom,
                                false,
                                true,
                                false,
                                false,
                                false,
                                false);

        // Logs a marker to the console after the ad request has been sent.
        print("Banner New");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
