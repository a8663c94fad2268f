using UnityEngine;

/// <summary>
/// Example script showing how you can tilt an object in response to mouse movement.
/// </summary>

public class TiltWindow : MonoBehaviour
{
	public Vector2 range = new Vector2(5f, 3f);

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;

		// Pointer offset from the screen centre, scaled to -1..1 and clamped so an off-screen
		// pointer can't over-tilt.
		float x = Mathf.Clamp ((pos.x - halfWidth) / halfWidth, -1f, 1f);
		float y = Mathf.Clamp ((pos.y - halfHeight) / halfHeight, -1f, 1f);
		// Eases toward the target: at 60 fps, about 8% of the gap per frame.
		mRot = Vector2.Lerp (mRot, new Vector2 (x, y), Time.deltaTime * 5f);

		// Applied on top of the starting rotation, tilting at most range.x degrees about Y and
		// range.y about X.
		mTrans.localRotation = mStart * Quaternion.Euler (-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
