/*
 * Counts sec down by frame time and destroys its own GameObject once it reaches zero or below.
 */
using UnityEngine;

public class DestroyInSec : MonoBehaviour
{
	public float sec = 1f;

	private void Update()
	{
		sec -= Time.deltaTime;
		if (sec <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
