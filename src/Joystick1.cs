using UnityEngine;

/// <summary>
/// On-screen touch stick. While a touch lies in its zone (the GUITexture's pixelInset, in screen
/// pixels), position is the touch's offset from the zone centre over half the zone size, each axis
/// clamped to -1..1; it is zero when no touch is in the zone.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class Joystick1 : MonoBehaviour
{
	public Vector2 position;

	void Update()
	{
		position = Vector2.zero;
		Rect zone = guiTexture.pixelInset;
		for (int i = 0; i < Input.touchCount; i++) {
			Vector2 touch = Input.GetTouch (i).position;
			if (zone.Contains (touch)) {
				position.x = Mathf.Clamp ((touch.x - zone.x) / (zone.width / 2) - 1, -1, 1);
				position.y = Mathf.Clamp ((touch.y - zone.y) / (zone.height / 2) - 1, -1, 1);
			}
		}
	}

	public void Disable()
	{
		position = Vector2.zero;
		enabled = false;
	}
}
