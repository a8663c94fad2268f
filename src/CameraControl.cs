/*
 * Mouse drags over this object rotate MainScript's wrapper about the up and right axes, at three
 * degrees per axis unit converted to radians.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	private float rotSpeed = 3.0f;

	public void OnMouseDrag() {
		float rotX = Input.GetAxis("Mouse X")*rotSpeed*Mathf.Deg2Rad;
		float rotY = Input.GetAxis("Mouse Y")*rotSpeed*Mathf.Deg2Rad;
		GameObject.Find("Main Camera").GetComponent<MainScript>().wrapper.transform.RotateAround(Vector3.up, -rotX);
		GameObject.Find("Main Camera").GetComponent<MainScript>().wrapper.transform.RotateAround(Vector3.right, rotY);
	}

}
