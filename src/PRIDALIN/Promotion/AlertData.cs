using UnityEngine;

namespace PRIDALIN.Promotion
{
	/// <summary>
	/// What the start alert shows: texts, colours and the link its Yes button opens.
	/// </summary>
	[System.Serializable]
	public class AlertData
	{
		public string gameName;
		public string url;
		public string backGroundMessage;
		public string buttonNoText = "No";
		public string buttonYesText = "Yes";
		public Color headerTextColor = Color.white;
		public Color buttonTextColor = Color.white;
		public Color headerColor = Color.blue;
		public Color buttonColor = Color.blue;
		public Color backGroundColor = Color.white;
		public Color backGroundTextColor = Color.black;
	}

	/// <summary>
	/// One promoted game as assigned to an alert.
	/// </summary>
	[System.Serializable]
	public class PRIDALINPromotionElement
	{
	}
}
