using UnityEngine;

public class KillOnDoneAnimation : MonoBehaviour {

	PlaySpriteAnimation sprite;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<PlaySpriteAnimation>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if(sprite.Done){
			gameObject.SetActive(false);
		}
	}
}
