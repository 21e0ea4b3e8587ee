/*
 * Finds the object tagged tagSunDirection at Start and records its horizontal position, then
 * resets this object's local rotation to identity every frame.
 */
using UnityEngine;

public class ShadowLookAt : MonoBehaviour
{

	Vector3 sunPosition;
	Transform sunDirection;

	void Start ()
	{
		sunDirection = GameObject.FindGameObjectWithTag ("tagSunDirection").transform;
		sunPosition.x = sunDirection.position.x;
		sunPosition.y = 0.0f;
		sunPosition.z = sunDirection.position.z;
	}

	void Update ()
	{
		transform.localRotation = Quaternion.identity;
	}
}
