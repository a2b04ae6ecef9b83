/*
 * Creates, once at start, a child text mesh offset by `Offcet` that repeats this object's own text
 * and font in colour `C`. The result is a second, displaced copy of the label. Later changes to
 * the original text are not copied.
 */
using UnityEngine;

public class KCopyText : MonoBehaviour
{
    public tk2dTextMesh text;
    public tk2dTextMesh FollowText;

    public Vector3 Offcet;
    public Color C;

	// Use this for initialization
	void Start () 
    {
        // The copy is built at runtime rather than assigned, so any value set in the `text` field
        // is replaced.
        GameObject temp = new GameObject();
        temp.AddComponent<tk2dTextMesh>();
        temp.transform.parent = transform;
        temp.transform.position = transform.position + Offcet;
        text = temp.GetComponent<tk2dTextMesh>();
        FollowText = GetComponent<tk2dTextMesh>();

        text.text = FollowText.text;
        text.color = C;
        text.font = FollowText.font;
        // tk2d applies text, colour and font changes to the mesh only when Commit is called.
        text.Commit();
	}
	
	// Update is called once per frame
	void Update () {

    }
}
