using UnityEngine;

/// <summary>
/// While SecondaryView is set, the camera this is on takes the pose of secondaryView.
/// </summary>
public class customcamera2 : MonoBehaviour {
	public static bool SecondaryView;
	public Transform secondaryView;

	void LateUpdate () {
		if (SecondaryView) {
			transform.position = secondaryView.position;
			transform.rotation = secondaryView.rotation;
		}
	}
}
