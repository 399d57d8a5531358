/*
 * Lets UI buttons swing this object left or right around its local Y axis, by one degree per
 * frame, within 45 degrees either side of where it started.
 */
using UnityEngine;
public class SmothMoveCam : MonoBehaviour {

	public float                yMaxLimit;
	public float                yMinLimit;	
	private string              LRString = string.Empty;
	private float               yRotCounter;
	// Use this for initialization
	void Start ()
    {
	    // The limits come from the starting angle, so a start of 10 degrees allows -35 to 55.
	    yMaxLimit  =   transform.localEulerAngles.y + 45;
        yMinLimit  =   transform.localEulerAngles.y - 45;
        yRotCounter = transform.localEulerAngles.y;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (LRString == "Right")
        {
            // The step is one degree per frame, so the turning speed depends on the frame rate.
            yRotCounter += 1;
        }
        else if (LRString == "Left")
        {
            yRotCounter -= 1;
        }


        // Clamping the counter, not the transform's angle, avoids the wrap from 360 to 0 that
        // reading localEulerAngles back would bring.
        yRotCounter = Mathf.Clamp(yRotCounter, yMinLimit, yMaxLimit);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, yRotCounter, transform.localEulerAngles.z);
        print(transform.rotation.y * 100);
	}

    public void RightBtnFunc()
    {
        LRString = "Right";
    }

    public void LeftBtnFunc()
    {
        LRString = "Left";
    }
    public void ResetLeftRightBtnFunc()
    {
        // Clearing the direction string stops the turning until another direction is set.
        LRString = string.Empty;
    }
}
