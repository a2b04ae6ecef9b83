using UnityEngine;

public class MinerThrow : MonoBehaviour {
	
	public Sprite[] sprites;
	
	public float framesPerSecond;
	private SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {
		// The cast gives null when the renderer is not a SpriteRenderer.
		spriteRenderer = renderer as SpriteRenderer;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.E)){
			for(int i = 1; i<=framesPerSecond;i++){
				
			}
		}
	}
}
