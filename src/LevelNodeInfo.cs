/*
 * Refreshes a level button's number labels and star sprites when Run is called. The star count
 * comes from PlayerPrefs "levelStars" plus nr only when Active; otherwise the inspector value
 * stays.
 */
using UnityEngine;
public class LevelNodeInfo : MonoBehaviour
{
    public int nr = 1;
    public int TextNrUse = 0;

    public bool OverideNumber = true;
    public int stars = 0;
    public SpriteRenderer[] starsSprite ;

    public tk2dTextMesh textNR;
    public tk2dTextMesh textNR2;

    public KButton button;
    
    public Color BlackColor;
    public Color StarColor;
    public bool Active = false;
    public bool Full = false;
    public void Run()
    {
        if (OverideNumber)
        {
            textNR.text = TextNrUse.ToString();
            textNR2.text = textNR.text;

            // Commit applies the new text to the meshes.
            textNR.Commit();
            textNR2.Commit();
        }

        if (Active)
        {
            stars = PlayerPrefs.GetInt("levelStars" + nr, 0);
        }
		
        Full = (stars == 3);

        for (int i = 0; i < starsSprite.Length; i++)
        {
            // The first `stars` sprites get StarColor and the rest BlackColor: with 2 stars and 3
            // sprites, indexes 0 and 1 light up and 2 stays dark.
            if (stars > i)
            {
                starsSprite[i].color = StarColor;
            }
            else
            {
                starsSprite[i].color = BlackColor;
            }
        }
    }

    public void Check( int currentLevel )
    {

      

    }
}
