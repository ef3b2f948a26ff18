// Stand-in for the mobile standard-assets joystick: a touch inside its screen zone (pixels from the
// bottom left, as Unity's touches) becomes a position from -1 to 1 on each axis, zero with no touch.
using System;
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect touchZone;
	public Vector2 position;

	public void Disable()
	{
		enabled = false;
		position = Vector2.zero;
	}

	void Update()
	{
		position = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase != TouchPhase.Ended && touchZone.Contains(touch.position))
			{
				float x = (touch.position.x - touchZone.x) / touchZone.width * 2 - 1;
				float y = (touch.position.y - touchZone.y) / touchZone.height * 2 - 1;
				position = new Vector2(Math.Clamp(x, -1f, 1f), Math.Clamp(y, -1f, 1f));
				return;
			}
		}
	}
}
