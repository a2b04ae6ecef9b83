/*
 * Turns mouse input into a per-frame press state for a sprite button, and also provides two
 * helpers that convert the mouse position to world space. LateUpdate first waits out a short grace
 * period after each reset. After that, while the left button is held over the sprite, it raises
 * `Pressed` on the frame the click begins and clears it on the next held frame. Releasing the
 * mouse anywhere resets everything. The hit test uses the half-size of the sprite's bounds,
 * enlarged by `ExtraSize`, around the transform position, with `moreImg` sprites as fallback
 * extents. Other scripts read the result through `State` or `Inside`.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// KButton itself assigns only `Pressed` and `Nothing`; other values can only arrive through the
/// `State` setter.
/// </summary>
public enum StateButton
{
	Pressed=0,
	Hold=1,
	PressedRealesed=2,
	CrossRealesed=3,
	CrossOver=4,
	CrossOut=5,
	Nothing=6
}

public class KButton : MonoBehaviour
{
    /// <summary>
    /// 1 from the press frame until the next held frame over the button, or until release;
    /// otherwise 0.
    /// </summary>
    public int ButtonState = 0;

    private StateButton state = StateButton.Nothing;

    /// <summary>
    /// Extra sprites whose half-sizes are tried, still centred on this transform, when the main
    /// sprite misses.
    /// </summary>
    public List<SpriteRenderer> moreImg;

    /// <summary>
    /// Stays true from the click frame until release or a reset, so it can drive hold effects such
    /// as scaling.
    /// </summary>
    public bool Inside = false;

    public SpriteRenderer render;

    private float m_activeTimer = 1.22f; 

    /// <summary>
    /// Half-extents of `render`, not full width and height.
    /// </summary>
    public Vector2 size;
    public bool ChangeInSize = false;

    bool Active;
    private Vector2 ExtraSize = new Vector2(1.2f, 1.2f);


    public bool AllwaysActive = false;

    public Camera cam;

    /// <summary>
    /// Grace period of 0.5 s after every reset, during which input is ignored, so a click still
    /// held from a previous screen cannot press this button.
    /// </summary>
    private float m_TimerBeforeCount;


    void Start()
    {
        if (render == null)
            render = GetComponent<SpriteRenderer>();
        // A sprite 2 units wide gives `size.x` = 1, which `CheckBounds` widens to a hit range of
        // ±1.2.
        size.x = render.bounds.size.x * 0.5f;
        size.y = render.bounds.size.y * 0.5f;
        OnDisable();
    }


    void OnEnable()
    {
        OnDisable();
    }

    /// <summary>
    /// Shared reset used by Awake, Start, OnEnable and OnDisable, so every (re)activation restarts
    /// the grace period.
    /// </summary>
    void OnDisable()
    {
        Inside = false;
        state = StateButton.Nothing;
        ButtonState = 0;
        m_TimerBeforeCount = 0.5f;
    }

    void Awake()
    {
        OnDisable();

    }

    void LateUpdate()
    {
        if (m_TimerBeforeCount > 0)
        {
            m_TimerBeforeCount -= Time.deltaTime;
            Inside = false;
            state = StateButton.Nothing;
            ButtonState = 0;
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                // Nothing changes while the mouse is held outside the bounds, so a state already
                // set is kept until release.
                if (CheckFunktion())
                {
                        // Clears last frame's press before checking for a new click, which makes
                        // `Pressed` last one frame.
                        if (ButtonState == 1)
                        {
                            ButtonState = 0;
                            state = StateButton.Nothing;
                            Inside = false;
                        }

                        // A new press needs the click to begin over the button; dragging onto it
                        // while already held does not press it.
                        if (Input.GetMouseButtonDown(0))
                        {
                            Inside = true;
                            if (ButtonState == 0)
                            {
                                ButtonState = 1;
                                state = StateButton.Pressed;
                            }
                        }
                    
                }
            }
            else
            {
                ButtonState = 0;
                state = StateButton.Nothing;
                Inside = false;
            }
        }
    }


    public float timer;
    bool prev;
    /// <summary>
    /// Returns whether the cursor is inside the main sprite's box or any `moreImg` box, using `cam`
    /// when it is assigned and the main camera otherwise.
    /// </summary>
    bool CheckFunktion()
    {
        timer -= Time.deltaTime;
        // With `ChangeInSize` set, the extents follow animated or rescaled sprites every check.
        if (ChangeInSize)
        {
            size.x = render.bounds.size.x * 0.5f;
            size.y = render.bounds.size.y * 0.5f;
        }

        if (cam)
        {
            prev = CheckBounds(size, MousePosOwnCam.Get(cam), transform.position);
        }
        else
        {
            prev = CheckBounds(size, MousePos.Get(), transform.position);
        }

        timer = 0.2f;

        if (!prev && moreImg.Count > 0)
        {
            for (int i = 0; i < moreImg.Count; i++)
            {
                size.x = moreImg[i].bounds.size.x * 0.5f;
                size.y = moreImg[i].bounds.size.y * 0.5f;
                if (cam)
                {
                    prev = CheckBounds(size, MousePosOwnCam.Get(cam), transform.position);
                }
                else
                {
                    prev = CheckBounds(size, MousePos.Get(), transform.position);
                }
                if (prev)
                    break;
            }
            // Restores the main sprite's extents, because the loop overwrote `size` with the extra
            // sprites' half-sizes.
            size.x = render.bounds.size.x * 0.5f;
            size.y = render.bounds.size.y * 0.5f;
        }
        return prev;
    }


    bool CheckBounds(Vector2 button, Vector2 mouse, Vector2 pos)
    {
        
        // Axis-aligned box test: the cursor must lie strictly within half-extent × 1.2 of the
        // centre on both axes.
        if (Mathf.Abs(pos.x - mouse.x) < button.x * ExtraSize.x && Mathf.Abs(pos.y - mouse.y) < button.y * ExtraSize.y)
        {
             return true;
         }
        else
         {
            return false;
        }
    }

    public StateButton State
    {
        set
        {
            state = value;
        }
        get
        {
            // A disabled button always reads `Nothing`, whatever is stored.
            if (!enabled)
                return StateButton.Nothing;
            m_activeTimer = 0.1f;
            Active = true;
            return state;
        }
    }
}

/// <summary>
/// Caches the world-space point under the cursor for the main camera and recomputes it only when
/// the screen mouse position or the camera position changes.
/// </summary>
public static class MousePos
{
    static Vector3 m_mousePos;
    static Vector3 m_scenePos;
    static Vector3 m_camPos;

    public static Vector3 Get()
    {
        if (Input.mousePosition == m_mousePos && Camera.main.transform.position == m_camPos)
        {
            return m_scenePos;
        }
        m_mousePos = Input.mousePosition;
        m_camPos = Camera.main.transform.position;
        m_scenePos = Camera.main.ScreenToWorldPoint(m_mousePos);
        return m_scenePos;
    }
}
public static class MousePosOwnCam
{
    static Vector3 m_mousePos;
    static Vector3 m_scenePos;
    static Vector3 m_camPos;
    static Camera m_cam;

    public static Vector3 Get(Camera cam)
    {
        // Same cache as `MousePos`, but the camera itself is part of the key, so switching cameras
        // forces a recompute.
        if (Input.mousePosition == m_mousePos && cam == m_cam && cam.transform.position == m_camPos)
        {
            return m_scenePos;
        }
        m_mousePos = Input.mousePosition;
        m_camPos = cam.transform.position;
        m_cam = cam;
        m_scenePos = cam.ScreenToWorldPoint(m_mousePos);
        return m_scenePos;
    }
}
