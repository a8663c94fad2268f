using UnityEngine;

/// <summary>
/// CameraControl for the tutorial, whose wrapper belongs to TutorialScript.
/// </summary>
public class CameraControlTutorial : MonoBehaviour {

	private float rotSpeed = 3.0f;

	public void OnMouseDrag() {
		float rotX = Input.GetAxis("Mouse X")*rotSpeed*Mathf.Deg2Rad;
		float rotY = Input.GetAxis("Mouse Y")*rotSpeed*Mathf.Deg2Rad;
		GameObject.Find("Main Camera").GetComponent<TutorialScript>().wrapper.transform.RotateAround(Vector3.up, -rotX);
		GameObject.Find("Main Camera").GetComponent<TutorialScript>().wrapper.transform.RotateAround(Vector3.right, rotY);
	}

}
