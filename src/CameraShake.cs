/*
 * Holds the camera at its Awake position plus an offset that Shake sets and each Update cuts to
 * 80%, e.g. 1, 0.8, 0.64.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	static CameraShake instance;

	Vector3 startPosition;
	Vector3 offset;

	void Awake ()
	{
		instance = this;
		startPosition = transform.position;
	}

	// Update is called once per frame
	void Update ()
	{
		offset = offset * 0.8f;
		transform.position = startPosition + offset;
	}

	public static void Shake(Vector3 direction, float amount)
	{
		instance.offset = direction * amount;
	}
}
