/*
 * Shakes this object's transform and registers itself in `WorldHelper.skaka` so other scripts can
 * call `SkakaNow`. A request sets `Skaka`, and the next Update turns it into `Counter` =
 * `TotalSkak` jolts spaced `SkakBetweenTime` apart. `m_SkakaOff` holds the total displacement
 * applied so far, so subtracting it returns the object to rest. After the last jolt the object
 * either snaps back or, with `LerpBack`, eases back over several frames.
 */
using UnityEngine;

public class KSkaka : MonoBehaviour
{

    public float TotalSkak;
    public float SkakBetweenTime;

    public Vector3 RandomSkakNr;

    public bool LerpBack;
    public bool RandomOFF;
    private float m_SkakBetweenTime;
    private Vector3 m_SkakaOff;
    private Vector3 m_randomNr;
    private bool m_LerpingBack;

    /// <summary>
    /// Pending request; it stays set, and is retried each frame, until no shake or lerp-back is
    /// running.
    /// </summary>
    public bool Skaka;
    public float Counter;
    public int SkakId;
    public Vector3 Power = new Vector3(1,1,1);
    public bool AddTo = true;

    public bool AllwaysFromCenter = true;

    Vector3 m_SkakDiff;


    void Awake()
    {
        WorldHelper.skaka = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Skaka)
            StartSkak();
        if (Counter > 0)
        {
            CalcSkak();
        }
        if (m_LerpingBack)
        {
            GoBack();
        }
    }

    void GoBack()
    {
        // Below one unit of offset the remainder is removed at once; otherwise the offset decays
        // by a factor of deltaTime × 10 per frame.
        if (m_SkakaOff.magnitude < 1 && m_SkakaOff.magnitude > -1)
        {

            m_LerpingBack = false;
            transform.position -= m_SkakaOff;

            m_SkakDiff = Vector3.zero;
            m_SkakaOff = Vector3.zero;
        }
        else
        {
            m_SkakDiff = m_SkakaOff;
            m_SkakaOff = Vector3.Lerp(m_SkakaOff, Vector3.zero, Time.deltaTime * 10);

            // Moves only by this frame's decrease in offset, so the position and `m_SkakaOff` stay
            // in step.
            transform.position -= m_SkakDiff - m_SkakaOff;
        }

    }

    void CalcSkak()
    {
        m_SkakBetweenTime -= Time.deltaTime;
        if (m_SkakBetweenTime <= 0)
        {
            // Random mode picks each axis in ±`RandomSkakNr` scaled by `Power`, skipping axes
            // whose range is 0; otherwise the same fixed step is applied each jolt.
            if (!RandomOFF)
            {
                if (RandomSkakNr.x != 0)
                {
                    m_randomNr.x =  Random.Range(-RandomSkakNr.x, RandomSkakNr.x) * Power.x;
                }
                if (RandomSkakNr.y != 0)
                {
                    m_randomNr.y =  Random.Range(-RandomSkakNr.y, RandomSkakNr.y) * Power.y;
                }
                if (RandomSkakNr.z != 0)
                {
                    m_randomNr.z = Random.Range(-RandomSkakNr.z, RandomSkakNr.z) * Power.z;
                }
            }
            else
            {
                m_randomNr.x = RandomSkakNr.x * Power.x;
                m_randomNr.y = RandomSkakNr.y * Power.y;
                m_randomNr.z = RandomSkakNr.z * Power.z;
            }


            // Cancels the previous jolt first, so each jolt is measured from the rest position
            // instead of accumulating.
            if (AllwaysFromCenter)
            {
                transform.position -= m_SkakaOff;
              
                m_SkakDiff = Vector3.zero;
                m_SkakaOff = Vector3.zero;
            }
            transform.position -= m_randomNr;

            
            m_SkakaOff -= m_randomNr;
            
            
            // Adding the interval instead of assigning it keeps the spacing even when a frame
            // overshoots the deadline.
            m_SkakBetweenTime += SkakBetweenTime;
            Counter--;
        }

        // Runs on every call with `Counter` ≤ 0, including the frame of the last jolt, which then
        // returns the object to rest at once or starts the lerp-back.
        if (Counter <= 0)
        {
            if (LerpBack)
            {
                m_LerpingBack = true;
            }

            else
            {
                transform.position -= m_SkakaOff;
                m_SkakaOff = Vector3.zero;
                m_SkakDiff = Vector3.zero;
            }

        }


    }

    public void StartSkak()
    {
        // Any offset still applied is removed even when a new shake cannot start yet, so the
        // object sits at rest while the request waits.
        transform.position -= m_SkakaOff;
        m_SkakDiff = Vector3.zero;
        m_SkakaOff = Vector3.zero;
       
        if (Counter <= 0 && m_LerpingBack == false)
        {
            m_SkakBetweenTime = 0;
            Skaka = false;
            Counter = TotalSkak;
        }
        // Counts every call, including retries made while a request waits.
        SkakId++;
    }

    public void SkakaNow(float power)
    {
        Power = Vector3.one * power;
        Skaka = true;
    }

    public void SkakaNow(Vector3 power)
    {
        Power.x = power.x;
        Power.y = power.y;
        Power.z = power.z;
        Skaka = true;
    }
}
