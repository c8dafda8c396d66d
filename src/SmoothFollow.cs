using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above its target, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	public void SetTarget(Transform t)
	{
		target = t;
	}

	// Runs after the vehicles have moved in their Update.
	void LateUpdate () {
		if (target == null)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (target);
	}
}
