/*
 * On Awake, clones the assigned text object as a child and copies this text's content, scale,
 * rotation, line spacing, word wrap and sorting into it. The clone is offset by (0.02, -0.045, 1)
 * in local space to form a drop shadow. Later changes to the text are not copied.
 */
using UnityEngine;

public class KTextShaddow : MonoBehaviour {

    public tk2dTextMesh text;
    tk2dTextMesh current;
    
    // Use this for initialization
	void Awake () {

        current = GetComponent<tk2dTextMesh>();

        
        // The field first holds the template and is then replaced by the clone, so the template is
        // read only here.
        text = (Instantiate(text.gameObject) as GameObject).GetComponent<tk2dTextMesh>();
        text.transform.parent = transform;

        text.text = current.text;
        text.scale = current.scale;
        text.transform.rotation = current.transform.rotation;

        text.renderer.sortingLayerID = current.renderer.sortingLayerID;
        text.renderer.sortingLayerName = current.renderer.sortingLayerName;
        text.renderer.sortingOrder = current.renderer.sortingOrder;

        text.LineSpacing = current.LineSpacing;
        // Wrap width is copied only when formatting is on; otherwise the clone keeps the
        // template's settings.
        if (current.formatting)
        {
            text.formatting = true;
            text.wordWrapWidth = current.wordWrapWidth;
        }
        text.transform.localPosition = new Vector3(0.02f, -0.045f, 1);

    }
	
	
}
