/*
 * Places a copy of boll wherever the mouse is clicked, adding each copy to line.obj and parenting
 * it here; boll itself follows the cursor.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineCreater : MonoBehaviour 
{
	public LineHandler line;
	public GameObject boll;

	private Vector3 mousePos;
	void Start () 
	{
		line.obj = new List<GameObject>();
	}

	void Update () 
	{
		CalcMouse();

		boll.transform.position = mousePos;

		if( Input.GetMouseButtonDown( 0))
		{
			line.obj.Add( (GameObject)Instantiate( boll, mousePos, Quaternion.identity));
            line.obj[line.obj.Count-1].transform.parent = transform;
        }
	}

	public void CalcMouse()
	{
		Vector3 mouse = Input.mousePosition;

		float x = Screen.width;
		x = mouse.x / x;
		// Maps the screen to x from -5 to 5 and y from -3.5 to 3.5, so the screen centre gives 0,
		// 0; z keeps its default 0.
		x = x * 10 - 5;

		float y = Screen.height;
		y = mouse.y / y;
		y = y * 7 - 3.5f;

		mousePos.x = x;
		mousePos.y = y;
	}
}
