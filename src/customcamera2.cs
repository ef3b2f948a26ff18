using UnityEngine;

/// <summary>
/// While SecondaryView is set, the camera this is on takes the pose of secondaryView; when it is
/// cleared, the camera goes back to the pose it had before.
/// </summary>
public class customcamera2 : MonoBehaviour {
	public static bool SecondaryView;
	public Transform secondaryView;
	private bool showing;
	private Vector3 ownPosition;
	private Quaternion ownRotation;

	void LateUpdate () {
		if (SecondaryView && !showing) {
			ownPosition = transform.position;
			ownRotation = transform.rotation;
		}
		else if (!SecondaryView && showing) {
			transform.position = ownPosition;
			transform.rotation = ownRotation;
		}
		showing = SecondaryView;
		if (SecondaryView) {
			transform.position = secondaryView.position;
			transform.rotation = secondaryView.rotation;
		}
	}
}
