using UnityEngine;

/// <summary>
/// Scene 1, home: the menu camera with StartScript (buttons matched by name; the settings panel starts
/// expanded, so Setting first hides Music), the loading bar (x scale 0.2 shrinking to 0), skull,
/// mask and loading text shown while the shop loads; MainSceneManager (start alert, More renderer),
/// WebserviceDemo and MoreBtnEvent on More; the promotion popup of DownloadPopUpAtStart_New with its
/// two PopupSelection buttons; DisableAdd. Camera at the origin looking along +z; the popup at z = 8,
/// in front of the menu at z = 10.
/// </summary>
static class HomeScene
{
	public static void Build()
	{
		GameObject camera = Make.Camera("Main Camera", tag: "MainCamera").gameObject;
		camera.AddComponent<AudioSource>();
		StartScript menu = camera.AddComponent<StartScript>();
		menu.PlaySound = Make.Clip("Click");
		menu.Expands = true;
		menu.PlayBtn = Make.Button("Start", null, 0, 2, 10);
		menu.Shopbtn = Make.Button("Shop", null, 0, 0.5f, 10);
		menu.Morebtn = Make.Button("More", null, 0, -1, 10);
		menu.Morebtn.AddComponent<MoreBtnEvent>();
		menu.MusicBtn = Make.Button("Music", null, -7, -2, 10);
		MusicMetChange music = menu.MusicBtn.AddComponent<MusicMetChange>();
		music.MusicOnMat = Make.Mat("MusicOn");
		music.MusicOffMat = Make.Mat("MusicOff");
		menu.SettingBtn = Make.Button("Setting", null, -7, -4, 10);
		SettingRotate setting = menu.SettingBtn.AddComponent<SettingRotate>();
		setting.Speed = 90;
		setting.MusicBtn = menu.MusicBtn;
		menu.LoadingBar = Make.Picture("LoadingBar", null, 0, -4, 10);
		menu.LoadingBar.transform.localScale = menu.XFactor = new Vector3(0.2f, 0.05f, 1);
		menu.HiddenMask = Make.Picture("Mask", null, 0, 0, 12);
		menu.HiddenMask.transform.localScale = new Vector3(20, 12, 0.1f);
		menu.Skull = Make.Picture("Skull", null, 0, 1, 10);
		menu.progressText = Make.Text("LoadingText", menu.Skull.transform, "", 0, -4, 0);
		// Hidden in the scene as their scripts' Start would hide them, so a first look shows the menu.
		foreach (GameObject hidden in new[] { menu.LoadingBar, menu.HiddenMask, menu.Skull })
			hidden.SetActive(false);

		Renderer more = menu.Morebtn.GetComponent<Renderer>();
		Make.Obj("MainSceneManager").AddComponent<MainSceneManager>().MoreRenderer = more;
		WebserviceDemo webservice = Make.Obj("WebserviceDemo").AddComponent<WebserviceDemo>();
		webservice.MoreBtn = menu.Morebtn;
		webservice.moreBtnRenderr = more;

		DownloadPopUpAtStart_New popup = Make.Obj("PopUpManager").AddComponent<DownloadPopUpAtStart_New>();
		popup.MoreGamePopup = Make.Obj("MoreGamePopup", null, 0, 0, 8);
		popup.TargetPosition = Make.Obj("PopUpTarget", null, 0, 0, 8).transform;
		Transform panel = popup.MoreGamePopup.transform;
		popup.TranspernetBG = Make.Picture("TranspernetBG", panel, 0, 0, 0.5f);
		popup.TranspernetBG.transform.localScale = new Vector3(16, 10, 0.1f);
		popup.GameNameParent = Make.Obj("GameNameParent", panel, 0, 1, -0.1f).transform;
		popup.myGameName = Make.Text("GameName", popup.GameNameParent);
		foreach (string name in new[] { "NoToPopUp", "DownloadGame" })
		{
			PopupSelection button = Make.Button(name, panel, name == "NoToPopUp" ? -2 : 2, -1, -0.1f).AddComponent<PopupSelection>();
			button.PopUpPerent = popup.MoreGamePopup;
			button.PopupObject = popup;
		}

		popup.MoreGamePopup.SetActive(false);

		Make.Obj("DisableAdd").AddComponent<DisableAdd>();
	}
}
