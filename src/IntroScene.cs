/*
 * Fades a sprite in while stepping through an intro. After 3 s or a click, the transition object
 * is shown and a 2 s timer starts. A later timeout or click loads scene 1 once that transition
 * reports Done.
 */
using UnityEngine;

public class IntroScene : MonoBehaviour
{
    public EMTransition emt;    
    KTimer timer;
    int Face = 0;
    public SpriteRenderer fead;

    Color C;
    bool Loaded = false;
    void Start()
    {
        C = Color.white;
        C.a = 0;

        fead.material.color = C;

        timer = new KTimer();        
        timer.Start(3);
        Loaded = false;
    }

    void Awake()
    {
    
    }

    void Update()
    {
        

        // Alpha rises 0.5 per second from 0, reaching 1 after 2 s.
        C.a += Time.deltaTime * 0.5f;
        fead.material.color = C;

        if (timer.Check() ||Input.GetMouseButtonDown(0))
        {
            Face++;

            if (Face == 1)
            {
                timer.Start(2);
                emt.gameObject.SetActive(true);
            }
            else
                if (Face >= 2 )
                {
                    // If the transition isn't Done yet, nothing happens until the next timeout or
                    // click.
                    if (emt.Done)
                    {
                        if (!Loaded)
                            Application.LoadLevel(1);

                        Loaded = true;
                    }
                }
                            
        }
    }
}
