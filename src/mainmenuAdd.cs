/*
 * Requests an ad from the shared AllAdsScript singleton when this object starts, bottom-positioned
 * with only the first flag set.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class mainmenuAdd : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom,
                                true,
                                false,
                                false,
                                false,
                                false,
                                false);
        // Logs a marker to the console after the ad request.
        print("destroy New");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
