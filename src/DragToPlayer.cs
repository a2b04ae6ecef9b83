/*
 * Pulls its object toward the player once the player comes within m_Dist, a range that grows with
 * the stored upgrade level. It also sets the attached KTriggerCheck while the two are within 2.4
 * units.
 */
using UnityEngine;

public class DragToPlayer : MonoBehaviour
{
	public KTriggerCheck trigger;

	public float m_Speed;

	private Vector3 pos;

	private Vector3 posObj;

	public float m_Dist = 1f;

	private int m_UpgradeLevel;

	private bool Inside;

	private float m_timer;

	private float m_currentDist;

	private void Start()
	{
		trigger = GetComponent<KTriggerCheck>();
		m_UpgradeLevel = PlayerPrefs.GetInt("Upgrade" + 1, 1);
		// With the default level 1, m_Dist is 1.4 and m_Speed is 4; level 3 gives 2.2 and 10.
		m_Dist = 1f + 0.4f * m_UpgradeLevel;
		m_Speed = 1 + 3 * m_UpgradeLevel;
	}

	private void LateUpdate()
	{
		pos = WorldHelper.PlayerPos;
		posObj = transform.position;
		m_timer -= Time.deltaTime;
		// The in-range test runs only every 0.05 to 0.1 seconds, so Inside can lag the true
		// distance by that long, while the movement below still runs every frame.
		if (m_timer <= 0f)
		{
			m_timer = Random.Range(0.05f, 0.1f);
			m_currentDist = Vector2.Distance(pos, posObj);
			if (m_currentDist < m_Dist)
			{
				Inside = true;
			}
			else
			{
				Inside = false;
			}
		}
		if (!Inside)
		{
			return;
		}
		m_currentDist = Vector2.Distance(pos, posObj);
		if (m_currentDist < 2.4f)
		{
			trigger.Triggerd = true;
		}
		else
		{
			trigger.Triggerd = false;
		}
		pos -= posObj;
		pos.z = 0f;
		pos.Normalize();
		posObj += pos * Time.deltaTime * m_Speed;
		transform.position = posObj;
	}
}
