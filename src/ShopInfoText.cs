using UnityEngine;

public class ShopInfoText : MonoBehaviour
{
    public tk2dTextMesh InfoText;
    public tk2dTextMesh upperText;

    public KButton button;
    
    void Start()
    {
    
    }

    public void SetText( string Name, string Text)
    {
        if (upperText)
            upperText.text = Name;

        if( InfoText )
            InfoText.text = Text;
    }

    void Update()
    {
        // Closes on button press. Each text field is optional in SetText.
        if (button.State == StateButton.Pressed)
        {        
            gameObject.SetActive(false);
        }
    }
}
