/*
 * Keeps a camera trailing a chosen animal: Start picks the target from GlobalData.iHorseNo, and
 * every LateUpdate eases the camera toward an offset that turns with the target, then aims the
 * camera at it.
 */
using UnityEngine;

public class SmoothCamera2 : MonoBehaviour {

	public Transform target;
	private Transform myT;
	public Vector3 defaultDistance = new Vector3(-4.16f,30.64f,-13.16f);

	public Vector3 vellocity = Vector3.one;
	public float distanceDump = 10;
	public float rotationDump = 10;
	// Use this for initialization



	void Start (){
        // Values 0 to 4 pick the first child of the matching MainAnimal entry, and any other value
        // keeps the target assigned in the inspector.
        if(GlobalData.iHorseNo == 0)
        {
            target = PlaySceneController.Instance.MainAnimal[0].transform.GetChild(0).transform;
        }
        else if (GlobalData.iHorseNo == 1)
        {
            target = PlaySceneController.Instance.MainAnimal[1].transform.GetChild(0).transform;
        }
        else if (GlobalData.iHorseNo == 2)
        {
            target = PlaySceneController.Instance.MainAnimal[2].transform.GetChild(0).transform;
        }
        else if (GlobalData.iHorseNo == 3)
        {
            target = PlaySceneController.Instance.MainAnimal[3].transform.GetChild(0).transform;
        }
        else if (GlobalData.iHorseNo == 4)
        {
            target = PlaySceneController.Instance.MainAnimal[4].transform.GetChild(0).transform;
        }

    }

	void Awake (){
		// Caches the transform in Awake, so it is ready before Start and before the first
		// LateUpdate.
		myT = transform;
	}

	void LateUpdate () {
		// Running in LateUpdate means the camera follows the target's position after that frame's
		// movement.
		SmoothFollow();
	}

	void SmoothFollow () {

		// The offset is rotated by the target's rotation, so the camera stays at the same spot
		// relative to where the target is facing.
		Vector3 endPos = target.position + target.rotation * defaultDistance;
		// The velocity field is passed by reference and carries over between frames, and
		// distanceDump is the smoothing time, so larger values follow more slowly.
		Vector3 newPos= Vector3.SmoothDamp(myT.position, endPos, ref vellocity, distanceDump);
		myT.position = newPos;
		myT.LookAt(target,target.up);
	}



}
