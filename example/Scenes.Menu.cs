using UnityEngine;

public static partial class Scenes
{
	static void BuildIntro()
	{
	}
	static void BuildMainMenu()
	{
	}
}
