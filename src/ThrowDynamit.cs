/*
 * Drives the kart's dynamite input. Holding the mouse charges throw power, and once the aim delay
 * has elapsed it tilts the throw point by vertical drag and slows time. Releasing starts a short
 * timer, and when it expires the code either throws dynamite along the throw point or, if the hold
 * ended before the aim delay ran out, makes the kart jump with an explosion. Throws per airborne
 * stretch are capped and are refilled while grounded, and both outcomes count toward TotalThrows.
 */
using UnityEngine;

public class ThrowDynamit : MonoBehaviour
{

    public GameObject Dynamit;
    public PlaySpriteAnimation animation;

    KartRunner runner;
    private Vector3 mousePos = Vector3.zero;
    Vector3 dir = Vector3.zero;
    public bool mouseDirUsage = false;
    public Vector3 ThrowDir = Vector3.zero;
    float m_power = 0.0f;
    public GameObject ThrowPoint;
    float m_beforeThrow = 0.0f;
    public float BeforThrowTimer = 0.2f;
    float m_BeforThrowTimer = -1;
    public float timeBeforeThrow = 0.1f;
    public PlaySpriteAnimation playExp;
    public GameObject ThrowImg;

    bool m_first = false;
    public float StartScale = 1.0f;
    public float PowerScale = 3.0f;

    public int InAirThrows = 2;
    int m_currentThorws = 0;
    public float m_YstartPos = 0;

    public float m_MinTimeScale = 0.5f;
    public float m_MaxTimeScale = 1.0f;
    public float m_TimeScaleSpeed = 1.0f;

    public float m_MaxUpThrow = 10.0f;
    public float m_MaxDownThrow = -10.0f;
    public Quaternion m_rotationPoint;

    private void Start()
    {
        runner = GetComponent<KartRunner>();
        m_first = false;
        // No release is pending at the start, and the aim cooldown is full as after a throw, so
        // the first quick tap blasts the kart up.
        m_BeforThrowTimer = -1;
        m_beforeThrow = timeBeforeThrow;
        m_rotationPoint = ThrowPoint.transform.localRotation;
        playExp = runner.CurrentKart.explotionSprite;
        animation = runner.CurrentKart.throwAnimation;
        // Each level of the "Upgrade0" value lowers the slow-motion floor by 0.062, so the default
        // level 1 gives 0.938 and level 5 gives 0.69.
        m_MinTimeScale = 1.0f - PlayerPrefs.GetInt("Upgrade" + 0, 1) * 0.062f;
        m_power = 0.0f;
    }

    private bool FirstCheck = false;
    void Update()
    {
        if (WorldHelper.GamePaused)
            return;

        if (!runner.enabled || (runner.Dead))
        {
            // Clearing m_first makes the first frame after the runner becomes active again do
            // nothing but re-arm the flag.
            m_first = false;
            Time.timeScale = m_MaxTimeScale;
            return;
        }
        else if (!m_first)
        {
            m_first = true;
            return;
        }

        if (runner.Grounded)
        {
            // Throws refill on every grounded frame, so only airborne use is limited.
            m_currentThorws = InAirThrows;
        }

        // While the release timer runs, all input is ignored; its expiry consumes one throw and
        // resolves the press.
        if (m_BeforThrowTimer >= 0.0f)
        {
            m_BeforThrowTimer -= Time.deltaTime;
            if (m_BeforThrowTimer < 0.0f)
            {
                m_currentThorws--;
                ThrowImg.SetActive(false);

                // The aim delay ran out during the hold, so this is a real throw with velocity
                // ThrowPower times the charged power along the throw point's right axis.
                if (m_beforeThrow <= 0.0f)
                {
                    dir = ThrowPoint.transform.right;
                    dir.Normalize();
                    WorldHelper.LO.ThrowDynamite(ThrowPoint.transform.position, dir * runner.Settings.ThrowPower * m_power);
                    m_beforeThrow = timeBeforeThrow;

                    m_power = 0.0f;
                    WorldHelper.AddItem(1, 1);
                    PlayerPrefs.SetInt("TotalThrows", PlayerPrefs.GetInt("TotalThrows", 0) + 1);

                }
                else
                {
                    if (playExp != null)
                        playExp.StartAnimation();

                    runner.Jump();
                    SoundEffectPlayer.EffectPlayer.PlayEffect("Dynamit");
                    WorldHelper.skaka.Skaka = true;
                    m_beforeThrow = timeBeforeThrow;
                    WorldHelper.AddItem(1, 1);
                    PlayerPrefs.SetInt("TotalThrows", PlayerPrefs.GetInt("TotalThrows", 0) + 1);

                }
            }
            else return;
        }

        if (m_currentThorws <= 0)
            return;

        if (Input.GetMouseButton(0))
        {
            if (!FirstCheck)
            {
                // Presses that start in the left fifth of the screen are ignored, for example x
                // below 384 on a 1920-wide screen. FirstCheck stays false, so each held frame
                // re-checks.
                if (Input.mousePosition.x < Screen.width * 0.2f)
                    return;

                m_YstartPos = Input.mousePosition.y;
                Debug.Log(Input.mousePosition.x + "  " + Screen.width * 0.2f);
                FirstCheck = true;
            }
            // The aim delay only counts down while the button is held.
            m_beforeThrow -= Time.deltaTime;
            if (mouseDirUsage)
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                dir = mousePos - WorldHelper.PlayerPos;
                dir.z = 0.0f;
            }
            else
            {
                dir = ThrowDir;
            }

            if (m_beforeThrow <= 0.0f)
            {
                if (!ThrowImg.activeInHierarchy)
                {
                    ThrowImg.SetActive(true);
                }
                ThrowPoint.transform.localRotation = m_rotationPoint;
                // Dragging down 50 pixels gives 50 * 0.4 = 20, which is clamped to 10, turning the
                // throw point -10 degrees about z from its start rotation.
                float yDifferance = (m_YstartPos - Input.mousePosition.y) * 0.4f;
                Debug.Log(yDifferance);
                yDifferance = Mathf.Clamp(yDifferance, m_MaxDownThrow, m_MaxUpThrow);
                ThrowPoint.transform.Rotate(-Vector3.forward * yDifferance);

                // Time eases toward the slow-motion floor while aiming. After release it returns
                // at over three times this rate.
                Time.timeScale = Mathf.MoveTowards(Time.timeScale, m_MinTimeScale, m_TimeScaleSpeed * Time.deltaTime * 0.6f);


            }

            m_power += runner.Settings.PowerAdder * Time.deltaTime;
            Debug.Log(m_power);
            // The clamp lifts the power to at least MinPowerAdder on the first held frame.
            m_power = Mathf.Clamp(m_power, runner.Settings.MinPowerAdder, runner.Settings.MaxPowerAdder);
            Debug.Log(m_power + " " + runner.Settings.MaxPowerAdder);
            // The indicator stretches only along x: at minimum power its x scale is 1 +
            // StartScale, growing by PowerScale per unit of power above the minimum.
            ThrowImg.transform.localScale = Vector3.one + Vector3.right * ((m_power - runner.Settings.MinPowerAdder) * PowerScale + StartScale);
        }
        else
        {
            FirstCheck = false;
            if (Time.timeScale != 1.0f)
            {
                Time.timeScale = Mathf.MoveTowards(Time.timeScale, m_MaxTimeScale, m_TimeScaleSpeed * Time.deltaTime * 2.0f);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A release in the left fifth arms no timer, so nothing is thrown.
            if (Input.mousePosition.x < Screen.width * 0.2f)
                return;

            if (animation != null)
                animation.StartAnimation();
            // The throw or jump is decided only when this timer expires in a later frame.
            m_BeforThrowTimer = BeforThrowTimer;

        }

    }
}
