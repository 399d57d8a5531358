/*
 * Destroys its own game object after a delay set in the inspector.
 */
using UnityEngine;
using System.Collections;

public class RemoveSounds : MonoBehaviour {
    public float RemoveSoundTime;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(RemoveSoundEnum());
    }

    IEnumerator RemoveSoundEnum()
    {
        // The object lives for RemoveSoundTime seconds, so a value of 0 removes it about one frame
        // later.
        yield return new WaitForSeconds(RemoveSoundTime);
        Destroy(this.gameObject);
    }
}
