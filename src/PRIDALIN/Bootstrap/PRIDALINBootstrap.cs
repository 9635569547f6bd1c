using UnityEngine;

namespace PRIDALIN.Bootstrap
{
	/// <summary>
	/// Scene 0 starter: opens the home menu (the start alert has put itself under the kept PRIDALIN root).
	/// </summary>
	public class PRIDALINBootstrap : MonoBehaviour
	{
		void Start()
		{
			Application.LoadLevel(1);
		}
	}
}
