// The scene builders: each creates, in code, the objects its scene holds, wired as the scripts'
// fields need (Unity loads these from scene files). Build index: 0 intro, 1 main menu, 2 level menu
// and shops, 3 game, 4 workshop.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(0, BuildIntro);
		EngineHost.RegisterScene(1, BuildMainMenu);
		EngineHost.RegisterScene(2, BuildLevelMenu);
		EngineHost.RegisterScene(3, BuildGame);
		EngineHost.RegisterScene(4, BuildWorkshop);
	}
}
