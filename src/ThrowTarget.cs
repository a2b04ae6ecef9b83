/*
 * Animates a dynamite throw from ThrowPoint to a target object. Throw aims ThrowPoint at the
 * target, turns it 20 degrees, copies that pose to Dynamit and records the start distance
 * m_startS. Update moves Dynamit along its negative up axis, with speed growing by A per second,
 * and steers it toward the target. Within 1 unit, it hides Dynamit and destroys the target.
 */
using UnityEngine;

public class ThrowTarget : MonoBehaviour
{
	public float RotationSpeed = 170f;

	public float Speed = 20f;

	public float A = 5f;

	public GameObject Dynamit;

	public static ThrowTarget instance;

	private bool m_throw;

	private GameObject target;

	private float m_currentSpeed;

	public GameObject ThrowPoint;

	public PlaySpriteAnimation animation;

	private float m_startS;

	private void Start()
	{
		instance = this;
	}

	private void Update()
	{
		if (!m_throw)
		{
			return;
		}
		m_currentSpeed += Time.deltaTime * A;
		float dist = Vector2.Distance(Dynamit.transform.position, target.transform.position);
		// The upper bound m_startS - 1 makes the covered distance computed below at least 1, so
		// the turn factor is never below RotationSpeed.
		dist = Mathf.Clamp(dist, 0f, m_startS - 1f);
		if (dist < 1f)
		{
			Dynamit.SetActive(false);
			m_throw = false;
			Destroy(target);
			return;
		}
		// Turns remaining distance into distance covered, so turning grows as the dynamite closes
		// in: with m_startS 10, a remaining 6 gives 4 and a Lerp factor of 4 * RotationSpeed.
		dist = m_startS - dist;
		Vector3 step = -Dynamit.transform.up * Time.deltaTime * m_currentSpeed;
		step.z = 0f;
		Dynamit.transform.position += step;
		Vector3 dir = (Dynamit.transform.position - target.transform.position).normalized;
		Dynamit.transform.rotation = Quaternion.Lerp(Dynamit.transform.rotation, Quaternion.LookRotation(Vector3.forward, dir), dist * RotationSpeed);
	}

	public void Throw(GameObject Target)
	{
		animation.StartAnimation();
		m_currentSpeed = Speed;
		target = Target;
		Dynamit.transform.position = ThrowPoint.transform.position;
		Vector3 dir = Dynamit.transform.position - target.transform.position;
		ThrowPoint.transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);
		// The extra 20-degree turn launches the dynamite off the direct line, so its path curves
		// as Update steers it back toward the target.
		ThrowPoint.transform.Rotate(Vector3.forward * 20f);
		Dynamit.transform.rotation = ThrowPoint.transform.rotation;
		m_throw = true;
		Dynamit.SetActive(true);
		// m_startS is measured after the dynamite is placed at ThrowPoint, so it is the full throw
		// length.
		m_startS = Vector2.Distance(Dynamit.transform.position, target.transform.position);
	}
}
