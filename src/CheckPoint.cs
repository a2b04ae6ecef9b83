/*
 * Holds a checkpoint's camera, player and checkpoint positions, goal flag, ID, size and a
 * triggered flag.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public GameObject CameraStartPos;
	public GameObject PlayerStartPos;
	public GameObject CheckpointPos;

	public bool Goal;

	public int ID;

	public float Size = 4;
	bool m_triggerd;

	public bool Triggerd {
		get {
			return m_triggerd;
		}
		set {
			m_triggerd = value;
		}
	}
}
