/*
 * Makes this object follow target in X and Y with Mathf.SmoothDamp, taking about smoothTime
 * seconds to catch up, and leaves Z unchanged. Start caches the transform, which Update relies on,
 * and velocity carries each axis's speed from one frame to the next.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;

	public float smoothTime = 0.3f;

	private Transform thisTransform;

	private Vector2 velocity;

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		// Each axis is damped on its own against its own velocity component, so X can settle while
		// Y is still moving.
		float x = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 position = thisTransform.position;
		thisTransform.position = new Vector3(x, position.y, position.z);
		float y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		position = thisTransform.position;
		thisTransform.position = new Vector3(position.x, y, position.z);
	}
}
