/*
 * Loads the scene at build index 1 in the background as soon as it starts, updating a fill bar
 * with the load progress every frame until the load is done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashLoader1 : MonoBehaviour {
    protected AsyncOperation asyncLoad;
    protected bool sessionHasBegun;
    public Image Bar;

    // Use this for initialization
    void Start()
    {
        ClickAsync();
    }

    public void ClickAsync()
    {
        StartCoroutine(LoadLevelWithBar());
    }

    IEnumerator LoadLevelWithBar()
    {
        asyncLoad = Application.LoadLevelAsync(1);
        while (!asyncLoad.isDone)
        {
            Bar.fillAmount = asyncLoad.progress;

            yield return null;
        }
    }
}
