/*
 * Holds the game's sounds as one object that survives scene loads and is reached through Instance;
 * one-shot effects are spawned as prefabs, sources are restarted or stopped, background music is
 * muted by the music setting, and volumes are faded by coroutines that restart themselves.
 */
using UnityEngine;
using System.Collections;

public class SoundScripts : MonoBehaviour {

	public  AudioSource          MainToplayAudio;
	public  AudioSource          GOsound;
    public  GameObject           HurdleDropSound;
    public GameObject FailSound;
    public GameObject CompleteSound;
	public  GameObject           AllHorseRun;
	public  GameObject           BeepSound;
	public  GameObject           GOSound;
	public  GameObject           CollectCoinsSound;
	public  GameObject           BtnClick;
	public  GameObject           GamePlayBGSound;
    public  AudioSource          PowerUpSound;
    public static SoundScripts Instance;

    void Awake()
    {
        // Keeps this object alive across scene loads; every Awake overwrites Instance, so the
        // latest object to wake is the one other code uses.
        DontDestroyOnLoad(this);
        Instance = this;
    }


    public void CreateSound(GameObject SoundObj, Transform SoundPos)
    {
        if (GlobalData.isSound)
        {
            // Spawns the sound prefab at the given position with no rotation, and nothing is
            // spawned while the sound setting is off.
            Instantiate(SoundObj, SoundPos.position, Quaternion.identity);
        }
    }

    public void PlaySounds(AudioSource SoundIn)
    {
        if (GlobalData.isSound)
        {
            // Stopping before playing makes a source that is already playing start again from the
            // beginning.
            SoundIn.Stop();
            SoundIn.Play();
        }
    }

    public void StopSounds(AudioSource SoundIn)
    {
        if (GlobalData.isSound)
        {
            SoundIn.Stop();
        }
    }

    public void PlayBGSounds(AudioSource SoundIn)
    {       
        // The given source always starts, but the mute below acts on MainToplayAudio, whichever
        // source was passed in.
        SoundIn.Play();
        if (GlobalData.isMusic)
        {
            UnMuteBGSounds();
        }
        else
        {
            MuteBGSounds();
        }
    }

    public void MuteSounds()
    {
       
    }

    public void UnMuteSounds()
    {     
       
    }

    public void MuteBGSounds()
    {
        MainToplayAudio.mute = true;
    }

    public void UnMuteBGSounds()
    {
        MainToplayAudio.mute = false;
    }



    //############ FOR AUDIO DECRESS AND INCRESS ############//
    public void AudioDecressFunc(AudioSource AudioObj, float Value, float Speed)
    {
        StartCoroutine(AudioDecress(AudioObj, Value, Speed));
    }
    /// <summary>
    /// Lowers the volume one step per frame and starts a fresh copy of itself until it is no longer
    /// above Value; at 60 fps with Speed 0.5, going from 1 to 0.2 takes about 96 frames, and the
    /// last step can overshoot.
    /// </summary>
    IEnumerator AudioDecress(AudioSource AudioObj, float Value, float Speed)
    {
        if (AudioObj.volume > Value)
        {
            AudioObj.volume -= Time.deltaTime * Speed;
            yield return new WaitForEndOfFrame();
            StartCoroutine(AudioDecress(AudioObj, Value, Speed));
        }
    }

    public void AudioIncressFunc(AudioSource AudioObj, float Value, float Speed)
    {
        StartCoroutine(AudioIncress(AudioObj, Value, Speed));
    }
    IEnumerator AudioIncress(AudioSource AudioObj, float Value, float Speed)
    {
        // Same pattern in the other direction: raises the volume each frame until it reaches
        // Value, possibly ending a little above it.
        if (AudioObj.volume < Value)
        {
            AudioObj.volume += Time.deltaTime * Speed;
            yield return new WaitForEndOfFrame();
            StartCoroutine(AudioIncress(AudioObj, Value, Speed));
        }
    }
    //############ FOR AUDIO DECRESS AND INCRESS ############//
}
