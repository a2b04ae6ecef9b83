/*
 * Drives a dropped dynamite: after the m_timer delay it is pushed down by force each frame, and
 * within 1 unit of the player it makes the player jump and explodes. LateUpdate re-enables the
 * trail when SetRender runs out, and set() hides the trail and shortens that wait to 0.06 seconds.
 */
using UnityEngine;

public class Dynimit : MonoBehaviour
{
	public TrailRenderer render;

	public float Down = 50f;

	public float m_timer = 0.3f;

	private float SetRender = 2f;

	private void Start()
	{
	}

	public void set()
	{
		render.enabled = false;
		SetRender = 0.06f;
	}

	private void Update()
	{
		if (m_timer > 0f)
		{
			m_timer -= Time.deltaTime;
			return;
		}
		rigidbody2D.AddForce(Vector3.down * Down);
		if (Vector2.Distance(WorldHelper.PlayerPos, transform.position) < 1f)
		{
			WorldHelper.player.Jump();
			Explode();
		}
	}

	private void LateUpdate()
	{
		if (SetRender > 0f)
		{
			SetRender -= Time.deltaTime;
			if (SetRender <= 0f)
			{
				render.enabled = true;
			}
		}
	}

	public void Explode()
	{
		WorldHelper.LO.SetExpl(transform.position);
		WorldHelper.skaka.Skaka = true;
		render.enabled = false;
		gameObject.SetActive(false);
	}
}
