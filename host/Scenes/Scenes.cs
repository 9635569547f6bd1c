using UnityEngine;

/// <summary>
/// The build settings: each scene's build index, name and builder.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, "Boot", BootScene.Build);
		Engine.RegisterScene(1, "Home", HomeScene.Build);
		Engine.RegisterScene(2, "#2WeaponSelection", ShopScene.Build);
		Engine.RegisterScene(3, "Level1", PlayScene.Build);
		Engine.RegisterScene(4, "Level2", PlayScene.Build);
		Engine.RegisterScene(5, "GameOver", GameOverScene.Build);
		Engine.RegisterScene(6, "LevelSelection", LevelSelectionScene.Build);
		Engine.RegisterScene(7, "Sandbox", SandboxScene.Build);
	}
}
