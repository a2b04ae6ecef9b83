using UnityEngine;

public class LevelCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Instantiate(WorldHelper.LO.Coin , transform.position , Quaternion.identity);
		Destroy(gameObject);
	}
}
