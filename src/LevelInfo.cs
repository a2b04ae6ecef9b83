using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour {

	public GameObject Left;
	public GameObject Right;

	public List<CheckPoint> Points;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
