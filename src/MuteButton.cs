/*
 * Toggles all game audio between full and silent each time the KButton on this object reports
 * Pressed, saving the choice in PlayerPrefs under "Volume" and swapping the sprite. Start loads
 * the saved flag and applies it, Update flips it on each press, and Check applies volume, saved
 * flag and sprite together.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour
{

    public Sprite On;
    public Sprite Off;

    bool SoundValue;
    KButton button;
    SpriteRenderer spriteRenderer;
    bool Lower = false;
    void Start()
    {
        // Sound defaults to on, and any stored value other than 1 counts as muted.
        SoundValue = PlayerPrefs.GetInt("Volume", 1) == 1;
        spriteRenderer = GetComponent<SpriteRenderer>();
        button = GetComponent<KButton>();
        Check();

    }

    void Check()
    {
        if (SoundValue)
        {
            AudioListener.volume = 1.0f;
            PlayerPrefs.SetInt("Volume", 1);
            spriteRenderer.sprite = On;
            
        }
        else
        {
            AudioListener.volume = 0.0f;
            PlayerPrefs.SetInt("Volume", 0);
            spriteRenderer.sprite = Off;

        }

    }
    private void OnDisabled()
    {
    }
    void Update()
    {
        if (button.State == StateButton.Pressed)
        {
            SoundValue = !SoundValue;
            Check();
        }
    }
}
