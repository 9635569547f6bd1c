using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Keeps the SDK's objects under the one PRIDALIN root, which survives scene loads.
	/// </summary>
	public static class PRIDALINHandling
	{
		static GameObject root;

		public static void MakeChildOfPRIDALIN(Transform child)
		{
			if(!root)
			{
				root = GameObject.Find("PRIDALIN");
				Object.DontDestroyOnLoad(root);
			}
			child.parent = root.transform;
		}
	}
}
