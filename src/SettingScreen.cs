/*
 * Closes the settings panel by playing a click and fading FirstScriptIn's loading screen around
 * the moment the panel is hidden.
 */
using UnityEngine;
using System.Collections;

public class SettingScreen : MonoBehaviour {
    public FirstScript FirstScriptIn;

    void Start ()
    {
        
    }
    
    public void SS_CloseBtnFunc()
    {
        SoundScripts.Instance.CreateSound(SoundScripts.Instance.BtnClick, this.transform);
        StartCoroutine(SS_CloseBtnEnum());
    }

    public IEnumerator SS_CloseBtnEnum()
    {
        // The fade is started without waiting for it, so it runs during the one-second wait that
        // follows.
        StartCoroutine(FirstScriptIn.FadeOut(FirstScriptIn.LoadingScreen, 1, 4));
        yield return new WaitForSeconds(1f);
        // The panel is hidden only after that second has passed, and then the opposite fade starts
        // on the same loading screen.
        FirstScriptIn.SettingScreen.SetActive(false);
        StartCoroutine(FirstScriptIn.FadeIn(FirstScriptIn.LoadingScreen, 0, 4));
    }

}
