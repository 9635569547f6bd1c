using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Base of the SDK's single-instance behaviours; each keeps its own static Instance.
	/// </summary>
	public class PRIDALINSingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
	}
}
