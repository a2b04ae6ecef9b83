/*
 * Keeps a static reference to the last-awakened instance so others can show or hide its help texts
 * by index; Restart hides every one.
 */
using System.Collections.Generic;
using UnityEngine;

public class HelpCameraScreen : MonoBehaviour
{
	public static HelpCameraScreen obj;

	public List<GameObject> texts;

	private void Awake()
	{
		obj = this;
	}

	private void Start()
	{
	}

	public void SetActive(bool on, int i)
	{
		// i must be a valid index into texts, or the list access throws.
		texts[i].SetActive(on);
	}

	public void Restart()
	{
		for (int i = 0; i < texts.Count; i++)
		{
			texts[i].SetActive(false);
		}
	}

	private void Update()
	{
	}
}
