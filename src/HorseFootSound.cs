/*
 * On each collision with an object tagged Road, checks whether the race has started and sound is
 * on.
 */
using UnityEngine;

public class HorseFootSound : MonoBehaviour {
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag=="Road"){
        if (GlobalData.iGameStart && GlobalData.isSound==true) { }
        }
    }
}
