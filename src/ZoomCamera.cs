using UnityEngine;

/// <summary>
/// While enabled, zooms the camera it sits on to zoomFieldOfView.
/// </summary>
[RequireComponent(typeof(Camera))]
public class ZoomCamera : MonoBehaviour
{
	public float zoomFieldOfView = 30;

	void Update()
	{
		camera.fieldOfView = zoomFieldOfView;
	}
}
