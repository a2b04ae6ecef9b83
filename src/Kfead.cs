/*
 * Fades alpha on either the `render2` sprite or this object's renderer material. `BeginFead` sets
 * the start alpha, speed and target, and Update advances the fade each frame. `FeadUpdate` returns
 * true on the frame the fade ends, and `State` ends as 1 after a fade-in and 0 after a fade-out.
 * `Sett` jumps straight to an alpha, turning the renderer off at 0 or below.
 */
using UnityEngine;

public class Kfead : MonoBehaviour
{


    public int State;

    public bool Runing { get { return m_runing; } set { m_runing = value; } }

    public SpriteRenderer render2;

    public Color C;

    float m_speed;
    float m_target;

    bool m_runing;


    // Use this for initialization
    void Awake()
    {
        // With `render2` the colour starts as white; otherwise it is taken from the material,
        // keeping its RGB for later alpha-only changes.
        if (render2)
        {
            C = Color.white;
        }
        else
        {
            C = renderer.material.color;
        }
    }

    // Update is called once per frame
    void Update()
    {
        FeadUpdate();
    }

    public void Sett(float alpha)
    {
        if (alpha <= 0)
            renderer.enabled = false;
        else
            renderer.enabled = true;

        C.a = alpha;
        if (render2)
        {
            render2.color = C;
        }
        else
        {
            renderer.material.color = C;
        }

    }

    public bool FeadUpdate()
    {
        
        if (m_runing == false)
            return false;

        C.a += m_speed * Time.deltaTime;

        if (m_speed > 0)
        {
            // The alpha written on finishing is the first value past the target, not clamped to
            // it.
            if (C.a > m_target)
            {
                m_runing = false;
                if (render2)
                {
                    render2.color = C;
                }
                else
                {
                    renderer.material.color = C;
                }
                State = 1;
                return true;
            }
        }
        else if (m_speed < 0)
        {
            // A finished fade-out hides the renderer instead of writing the final colour.
            if (C.a < m_target)
            {
                m_runing = false;
                HideImg();
                State = 0;
                return true;
            }
        }
        else
        {
            m_runing = false;
            return true;
        }

        if (render2)
        {
            render2.color = C;
        }
        else
        {
            renderer.material.color = C;
        }
        return false;
    }

    public void HideImg()
    {
        renderer.enabled = false;
    }

    public void BeginFead(float Speed, float Target, float Start)
    {
        // Any start alpha above 0.01 gives `State` 1, and a start of 0 gives 0, so `State` reads
        // "visible" from the beginning of a fade.
        State = (int)(Start + 0.99f);

        m_runing = true;
        C.a = Start;
        m_speed = Speed;
        m_target = Target;
        if (render2)
        {
            render2.color = C;
        }
        else
        {
            renderer.material.color = C;
        }


        renderer.enabled = true;

        // Flips the speed's sign so the fade always heads toward the target: `BeginFead(2, 0, 1)`
        // runs at -2.
        if (m_speed < 0 && C.a < m_target)
        {
            m_speed = -m_speed;
        }
        if (m_speed > 0 && C.a > m_target)
        {
            m_speed = -m_speed;
        }


    }

}
