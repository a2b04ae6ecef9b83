using UnityEngine;

public class TotalCoins : MonoBehaviour {

	public tk2dTextMesh totalCoins;
	KTimer timer;
	
	// Use this for initialization
	void Start () {
		timer = new KTimer();
		// The shown total is read again every 2 seconds, not each frame.
		timer.Start(2);
		totalCoins.text =""+ WorldHelper.GetTotalCoins();
	}
	
	// Update is called once per frame
	void Update () {
		if(timer.Check()){
			timer.Start(2);
			totalCoins.text = ""+WorldHelper.GetTotalCoins();
		}
	}
}
