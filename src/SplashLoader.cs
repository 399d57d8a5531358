/*
 * Loads a game scene in the background while filling a UI bar with the load progress, choosing the
 * scene from the mode held by LevelSelectScripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashLoader : MonoBehaviour {
    protected AsyncOperation asyncLoad;
    protected bool sessionHasBegun;
    public Image Bar;

    // Use this for initialization
    void Start ()
    {
        ClickAsync();
    }

	public void ClickAsync()
    {
        StartCoroutine(LoadLevelWithBar());
    }

    IEnumerator LoadLevelWithBar()
    {
        // Modes 1 to 5 map to build indexes 2 to 6, one higher than the mode number.
        if (LevelSelectScripts.Instance.ModeNo == 1)
        {
            asyncLoad = Application.LoadLevelAsync(2);
        }
        else if (LevelSelectScripts.Instance.ModeNo == 2)
        {
            asyncLoad = Application.LoadLevelAsync(3);
        }
        else if (LevelSelectScripts.Instance.ModeNo == 3)
        {
            asyncLoad = Application.LoadLevelAsync(4);
        }
        else if (LevelSelectScripts.Instance.ModeNo == 4)
        {
            asyncLoad = Application.LoadLevelAsync(5);
        }
        else if (LevelSelectScripts.Instance.ModeNo == 5)
        {
            asyncLoad = Application.LoadLevelAsync(6);
        }

        while (!asyncLoad.isDone)
        {
            // progress runs from 0 toward 1, so the bar fill follows it directly, and the loop
            // yields once per frame until loading finishes and the new scene takes over.
            Bar.fillAmount = asyncLoad.progress;

            yield return null;
        }
    }
}
