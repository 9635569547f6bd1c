using UnityEngine;
using PRIDALIN.Promotion;

namespace PRIDALIN.Bootstrap
{
	/// <summary>
	/// Scene 0 starter: keeps the PRIDALIN root across scene loads and opens the home menu.
	/// </summary>
	public class PRIDALINBootstrap : MonoBehaviour
	{
		void Start()
		{
			if(PRIDALINPromotion.Instance)
				DontDestroyOnLoad(PRIDALINPromotion.Instance.gameObject);
			Application.LoadLevel(1);
		}
	}
}
