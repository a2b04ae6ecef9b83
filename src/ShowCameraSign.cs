/*
 * Registers itself as WorldHelper.CameraSign and spawns a chosen warning prefab as a child, placed
 * one unit forward in local space.
 */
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

	public void ShowWarning(int Warningid)
	{
		GameObject sign = (GameObject)Instantiate(warnings[Warningid]);
		sign.transform.parent = transform;
		sign.transform.localPosition = Vector3.forward;
	}
}
