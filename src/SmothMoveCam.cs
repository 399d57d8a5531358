using UnityEngine;
public class SmothMoveCam : MonoBehaviour {

	public float                yMaxLimit;
	public float                yMinLimit;	
	private string              LRString = string.Empty;
	private float               yRotCounter;
	// Use this for initialization
	void Start ()
    {
	    yMaxLimit  =   transform.localEulerAngles.y + 45;
        yMinLimit  =   transform.localEulerAngles.y - 45;
        yRotCounter = transform.localEulerAngles.y;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (LRString == "Right")
        {
            yRotCounter = 1;
        }
        else if (LRString == "Left")
        {
            yRotCounter = -1;
        }
        else
        {
            yRotCounter = 0;
        }


        yRotCounter = Mathf.Clamp(yRotCounter, yMinLimit, yMaxLimit);
		transform.Rotate (0, yRotCounter, 0);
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
        LRString = string.Empty;
    }
}
