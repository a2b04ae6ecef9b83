// Stand-in for the 2D Toolkit text mesh (plugin not available here): keeps the values the scripts set; no drawing.
using UnityEngine;

public class tk2dFontData : Object
{
}

public class tk2dSpriteCollectionData : Object
{
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField]
	string _text = "";

	public string text
	{
		get { return _text; }
		set { _text = value; }
	}

	public Color color = Color.white;
	public tk2dFontData font;
	public Vector3 scale = Vector3.one;
	public TextAnchor anchor;
	public float LineSpacing;
	public bool formatting;
	public int wordWrapWidth;

	void Awake()
	{
		// The scripts set sorting values on textMesh.renderer, so the object needs one.
		if (GetComponent<Renderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}

	// Nothing is built here; the values are read straight from the fields.
	public void Commit()
	{
	}
}
