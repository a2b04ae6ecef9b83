/*
 * Spins its object about the z axis at RotationSpeed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float RotationSpeed = 180f;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(Vector3.forward * RotationSpeed * Time.deltaTime);
	}
}
