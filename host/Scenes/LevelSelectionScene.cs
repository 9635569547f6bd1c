using UnityEngine;

/// <summary>
/// Scene 6, level selection: the camera with LevelSelection and its click sounds, the Stage1, Stage2
/// and Back buttons, the saved-coin text, the loading bar (shrinks from x scale 0.5 to 0), skull and
/// mask shown while a stage loads, and the More button. Camera at the origin looking along +z.
/// </summary>
static class LevelSelectionScene
{
	public static void Build()
	{
		GameObject camera = Make.Camera("Main Camera", tag: "MainCamera").gameObject;
		// The click sound goes first: LevelSelection turns the stage colliders off on the tap, after
		// which the sound's own ray would miss them.
		camera.AddComponent<AudioSource>();
		camera.AddComponent<LevelSelectionSounds>().ClickSound = Make.Clip("Click");
		LevelSelection selection = camera.AddComponent<LevelSelection>();
		selection.Stage01 = Make.Button("Stage1", null, -4, 0, 10);
		selection.Stage02 = Make.Button("Stage2", null, 4, 0, 10);
		selection.BackBtn = Make.Button("Back", null, -8, 4.5f, 10);
		selection.CurrentCoinsText = Make.Text("CoinText", null, "", 6, 4.5f, 10);
		selection.progressText = Make.Text("LoadingText", null, "", 0, -3.5f, 10);
		selection.LoadingBar = Make.Picture("LoadingBar", null, 0, -4.5f, 10);
		selection.LoadingBar.transform.localScale = new Vector3(0.5f, 0.2f, 1);
		selection.XFactor = new Vector3(0.5f, 0.2f, 1);
		selection.Skull = Make.Picture("Skull", null, 0, -2, 10);
		selection.hiddenMask = Make.Picture("Mask", null, 0, 0, 12);
		Make.Obj("MoreManager").AddComponent<LevelMoreManager>().More = Make.Button("More", null, 8, 4.5f, 10).GetComponent<Renderer>();
	}
}
