/*
 * Keeps this marker 20 units above the tracked object and turns it to face the opposite way on the
 * y axis only, doing nothing while none is assigned.
 */
using UnityEngine;
//It is to handle the race arrow

public class MiniMapCarsArrow : MonoBehaviour
{
 public Transform Cars;

void Update()
    {
        if(Cars)
        {
            this.transform.position = new Vector3(Cars.position.x, Cars.position.y + 20, Cars.position.z);
            this.transform.eulerAngles = new Vector3(0, Cars.eulerAngles.y + 180, 0);
        }
      
    }

}
