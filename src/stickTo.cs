using UnityEngine;

/// <summary>
/// Sits on the bow-string bone. While not disabled the string follows the drawing hand (target);
/// when disabled it goes back to its rest pose.
/// </summary>
public class stickTo : MonoBehaviour
{
	public Transform target;
	public bool disabled = true;
	Vector3 restPosition;

	void Start()
	{
		restPosition = transform.localPosition;
	}

	void LateUpdate()
	{
		if (!disabled)
			transform.position = target.position;
		else
			transform.localPosition = restPosition;
	}
}
