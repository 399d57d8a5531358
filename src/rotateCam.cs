/*
 * Turns this object in two fixed steps that repeat: after four seconds it rotates by speed1, after
 * four more by speed2, and then the cycle starts again.
 */
using UnityEngine;
using System.Collections;

public class rotateCam : MonoBehaviour {
    public Vector3 speed1, speed2;
    public bool animbool;
	// Use this for initialization
	void Start () {
        animbool = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (animbool)
        {
            // Update only starts a new cycle while animbool is true, and Anim1 clears it at once,
            // so cycles never overlap.
            StartCoroutine(Anim1());
        }
	}

    public IEnumerator Anim1()
    {
        animbool = false;
        yield return new WaitForSeconds(4);
        // Rotate applies the whole Euler step at once in local space, so each step is a jump, not
        // a smooth turn.
        transform.Rotate(speed1, Space.Self);
        StartCoroutine(Anim2());
    }
    public IEnumerator Anim2()
    {
        yield return new WaitForSeconds(4);
        transform.Rotate(speed2, Space.Self);
        // Setting the flag again lets the next Update start another eight-second cycle.
        animbool = true;
    }
}
