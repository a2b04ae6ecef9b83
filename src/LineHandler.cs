/*
 * On Awake, builds one line segment per consecutive pair of objects in obj, so a list with fewer
 * than two objects builds none.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineHandler : MonoBehaviour 
{
    public List<GameObject> obj;
    public GameObject line;

    void Awake()
    {

        for (int i = 0; i < obj.Count - 1; i++)
        {
            GameObject g = (GameObject)Instantiate(line);
            g.transform.position = obj[i].transform.position;

            // The direction points from the next object back to this one, and the segment's z
            // scale equals their 2D distance, so points 3 apart give a z scale of 3.
            Vector3 dir = g.transform.position - obj[i+1].transform.position;
            float length = Vector2.Distance(g.transform.position, obj[i + 1].transform.position);
            dir.Normalize();
            g.transform.rotation = Quaternion.LookRotation(dir);

            Vector3 scale = Vector3.one;
            scale.z = length;
            g.transform.localScale = scale;                      
        }
    }
				
	void Start ()
	{		
	}
		
	void Update ()
	{
	}

    bool CheckLine()
    {
        return false;
    }
}
