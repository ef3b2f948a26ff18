using UnityEngine;

/// <summary>
/// Keeps the object's yaw within minimum..maximum degrees of the yaw it had when it was enabled.
/// </summary>
public class rotationlimit : MonoBehaviour {
	public float minimum = -60f;
	public float maximum = 60f;
	float startYaw;

	void Start () {
		startYaw = transform.eulerAngles.y;
	}

	void LateUpdate () {
		Vector3 angles = transform.eulerAngles;
		// The turn from the start yaw, from -180 to 180 degrees.
		float turn = (angles.y - startYaw + 540f) % 360f - 180f;
		if (turn < minimum || turn > maximum)
			transform.eulerAngles = new Vector3(angles.x, startYaw + Mathf.Clamp(turn, minimum, maximum), angles.z);
	}
}
