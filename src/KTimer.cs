/*
 * A frame-driven countdown: Start sets the remaining time, and Check, polled once per frame,
 * subtracts Time.deltaTime until the value reaches zero and from then on returns true.
 */
using UnityEngine;

public class KTimer {

    private float m_time;
    private float m_EndTime;
    private float m_StartTime	= 1.0f;
    private float m_Speed		= 1.0f;

    public KTimer() {
    }
    private void Begin() {
        m_time = m_StartTime;
    }
    public void Start() {
        m_Speed		= 1.0f;
        m_StartTime = 1.0f;
        m_EndTime	= 0.0f;
        m_time		= m_StartTime;
    }
    public void Start(float StartTime) {
        m_StartTime = StartTime;
        Begin();
    }
    public void Start(float StartTime, float EndTime) {
        m_StartTime	= StartTime;
        m_EndTime	= EndTime;
        Begin();
    }
    public void Start(float StartTime, float EndTime, float Speed) {
        m_StartTime	= StartTime;
        m_EndTime	= EndTime;
        m_Speed		= Speed;
        Begin();
    }
    /// <summary>
    /// Before any Start call the remaining time is 0, so Check returns true immediately.
    /// </summary>
    public bool Check() {
        if (m_time > 0.0f) {
            m_time -= Time.deltaTime;
        }
        if (m_time <= 0.0f) {
            return true;
        }
        return false;
    }
}
