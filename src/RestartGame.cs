using UnityEngine;

public class RestartGame : MonoBehaviour {

	StartLevel level;

	public EMTransition fead;

	void Awake(){
		WorldHelper.fead2 = fead;
	}
	// Use this for initialization
	void Start () {
		level = GetComponent<StartLevel>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			level.Restart();
		}
	}
}
