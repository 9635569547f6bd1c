using UnityEngine;

/// <summary>
/// Scene 5, game over: the camera with GameOver (score, high score, saved coins; its buttons matched
/// by name) and GameOverSound, and ShowFullScreenAds. Camera at the origin looking along +z.
/// </summary>
static class GameOverScene
{
	public static void Build()
	{
		GameObject camera = Make.Camera("Main Camera", tag: "MainCamera").gameObject;
		GameOver gameOver = camera.AddComponent<GameOver>();
		camera.AddComponent<GameOverSound>();
		gameOver.FinalScore = Make.Text("FinalScore", null, "", 0, 3, 10);
		gameOver.HighScore = Make.Text("HighScore", null, "", 0, 1, 10);
		gameOver.TotalCoins = Make.Text("TotalCoins", null, "", 0, -1, 10);
		Make.Button("PlayAgain", null, -4, -4, 10);
		Make.Button("Home", null, 0, -4, 10);
		Make.Button("More", null, 4, -4, 10);
		Make.Obj("FullScreenAds").AddComponent<ShowFullScreenAds>();
	}
}
