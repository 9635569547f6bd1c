using PRIDALIN.Bootstrap;
using PRIDALIN.Promotion;
using UnityEngine;

/// <summary>
/// Scene 0, boot: the PRIDALIN root with the promotion (alert data and more-button material as set in
/// the inspector), the start alert, InitTheAds and the Bootstrap that opens the home menu. The alert
/// sits at x = 1000, away from every scene, with its own camera (depth 10) looking along +z at its
/// panel; its fields are wired here because OnDrawGizmos, which fills them by child path in the
/// editor, never runs in a player.
/// </summary>
static class BootScene
{
	public static void Build()
	{
		PRIDALINPromotion promotion = Make.Obj("PRIDALIN").AddComponent<PRIDALINPromotion>();
		promotion.moreButtonMaterial = Make.Mat("MoreGames");
		promotion.alertData = new AlertData
		{
			gameName = "Pumpkin Farm Frenzy",
			url = "market://details?id=com.example.pumpkinfarmfrenzy",
			backGroundMessage = "Grow giant pumpkins. Free for a limited time.",
			buttonNoText = "Later",
			buttonYesText = "Get it",
			headerColor = new Color(0.8f, 0.3f, 0),
			buttonColor = new Color(0, 0.6f, 0.2f),
		};

		GameObject root = Make.Obj("PRIDALINStartAlert", null, 1000, 0, 0);
		PRIDALINStartAlert alert = root.AddComponent<PRIDALINStartAlert>();
		alert.ThisCamera = Make.Camera("Camera", root.transform, 0, 0, -10);
		alert.ThisCamera.depth = 10;
		alert.MaxMessageSize = 7;
		// Where the hide animation leaves the panel; the show animation slides it down to y = 0.
		alert.CommonParent = Make.Obj("CommonParent", root.transform, 0, 30, -1.651632f).transform;
		alert.Title = Make.Text("PRIDALINStartAlert_Title_Text", alert.CommonParent, "", 0, 2.5f, -0.1f);
		alert.Message = Make.Text("PRIDALINStartAlert_Message", alert.CommonParent, "", 0, 0.5f, -0.1f);
		alert.TitleRenderer = Panel("PRIDALINStartAlert_UpperPanel", alert.CommonParent, 2.5f, 8, 1.2f);
		alert.MainBGRenderer = Panel("PRIDALINStartAlert_BG", alert.CommonParent, 0, 8, 6);
		Transform buttons = Make.Obj("Btns", alert.CommonParent, 0, -2.5f, 0).transform;
		GameObject no = Make.Button("PRIDALINStartAlert_No_Btn", buttons, -2, 0, -0.1f);
		GameObject yes = Make.Button("PRIDALINStartAlert_Yes_Btn", buttons, 2, 0, -0.1f);
		foreach (GameObject button in new[] { no, yes })
			button.transform.localScale = new Vector3(2.5f, 0.8f, 0.1f);
		alert.ButtonRenderer = no.GetComponent<Renderer>();
		// Both buttons share one material, so the button colour reaches both.
		yes.GetComponent<Renderer>().sharedMaterial = alert.ButtonRenderer.sharedMaterial;
		alert.No = Make.Text("Label_Text", no.transform, "", 0, 0, -1);
		alert.Yes = Make.Text("Label_Text", yes.transform, "", 0, 0, -1);

		Make.Obj("InitTheAds").AddComponent<InitTheAds>();
		Make.Obj("Bootstrap").AddComponent<PRIDALINBootstrap>();
	}

	/// <summary>A blank panel (renderer, no collider) of the given size behind the texts.</summary>
	static Renderer Panel(string name, Transform parent, float y, float width, float height)
	{
		GameObject go = Make.Obj(name, parent, 0, y, 0.1f);
		go.transform.localScale = new Vector3(width, height, 0.1f);
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.material = Make.Mat(name);
		return renderer;
	}
}
