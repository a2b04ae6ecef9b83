/*
 * Moves this object, kept at z = -20, smoothly toward a target minus `m_offcet`, pushed ahead
 * along the kart runner's right axis. Each axis eases in with a lerp whose rate ramps up to its
 * follow speed. Vertical following is one-way (downward only) unless `FollowY` is on or was on
 * within the last `m_stopFollowTimer` seconds. `Restart` seeds the tracked position and must run
 * before following starts from the current place; a downward raycast hit freezes the follower
 * until the next `Restart`.
 */
using UnityEngine;

public class KFollow : MonoBehaviour {


    public float ForwardDist = 5;
    public Transform target;
    public float FollowXSpeed;
    public float FollowYSpeed;
    public float m_stopFollowTimer = 1.0f;
    public bool FollowY = false;
    public float ForwardYDist;
    private Transform m_follow;
    //just my position
    private Vector3 m_pos;
    // the target pos
    private Vector3 m_targetpos;
    public Vector3 m_offcet;

    private Vector2 m_currentSpeed;
    // the karts runner postion
    public KartRunner runner;

    public LayerMask layerMask;

    float m_timer;
    public bool Stop = false;

    public void Restart()
    {
        // `m_pos` is the only position Update writes back, so without this seed the first frame
        // would lerp from the origin.
        m_pos = transform.position;
        m_pos.z = -20;
        transform.position = m_pos;
        m_follow = transform;
        m_targetpos = target.transform.position - m_offcet;
        Stop = false;
    }
	// Update is called once per frame
	void Update () {
        if (Stop)
            return;

        if (WorldHelper.GamePaused)
            return;

        // A hit within 2 units below on `layerMask` sets `Stop`, ending all movement from the next
        // frame until `Restart` clears it.
        if (Physics2D.Raycast(transform.position, -Vector2.up, 2, layerMask))
        {
            Stop = true;
        }
        
        // Each speed rises by its own value per second, so reaching full speed takes about one
        // second: with `FollowXSpeed` = 4 it grows by 4/s until it is no longer below 4.
        if (m_currentSpeed.x < FollowXSpeed)
        {
            m_currentSpeed.x += Time.deltaTime * FollowXSpeed;
        }
        if (m_currentSpeed.y < FollowYSpeed)
        {
            m_currentSpeed.y += Time.deltaTime * FollowYSpeed;
        }


        m_targetpos = (target.position - m_offcet);
        
        //Just a simple forwaring on the right direction to make cool looking drifts
        if (runner != null)
        {
            m_targetpos += runner.transform.right * ForwardDist;
        }

      
        if (FollowY == false && m_timer <= 0)
        {
            // In one-way mode the follower only moves down with the target and holds its height
            // when the target rises.
            if (m_targetpos.y < m_pos.y)
            {
                m_pos.y = Mathf.Lerp(m_pos.y, m_targetpos.y + (target.right).y * ForwardYDist, Time.deltaTime * m_currentSpeed.y);
            }
           
        }
        else
        {
            // While `FollowY` is on, the timer is kept full; once it turns off, two-way following
            // continues until the timer runs out.
            if (FollowY)
                m_timer = m_stopFollowTimer;
            else
                m_timer -= Time.deltaTime;

            m_pos.y = Mathf.Lerp(m_pos.y, m_targetpos.y + (target.right).y * ForwardYDist, Time.deltaTime * m_currentSpeed.y);
        }
        m_pos.x = Mathf.Lerp(m_pos.x, m_targetpos.x, Time.deltaTime * m_currentSpeed.x);
        m_pos.z = -20;
        transform.position = m_pos;
	}
}
