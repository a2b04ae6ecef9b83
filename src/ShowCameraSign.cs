using System.Collections.Generic;
using UnityEngine;

public class ShowCameraSign : MonoBehaviour
{
	public List<GameObject> warnings;

	private void Awake()
	{
		WorldHelper.CameraSign = this;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Spawns the warning prefab at index Warningid as a child, one unit forward in local Z.
	/// </summary>
	public void ShowWarning(int Warningid)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(warnings[Warningid]);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localPosition = Vector3.forward;
	}
}
