/*
 * Turns the object about the world up axis at a speed that SpinLeft, SpinRight or StopSpinning
 * sets.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
	private float spinSpeed = 0.0f;
	
	void Update() {
		// The speed is in degrees per second, so at 4 and 60 frames per second each frame turns
		// about 0.067 degrees.
		transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
	}
	
	void SpinLeft() {
		spinSpeed = 4.0f;
	}
	
	void SpinRight() {
		spinSpeed = -4.0f;
	}
	
	void StopSpinning() {
		spinSpeed = 0.0f;
	}
}
