/*
 * Reacts to a mouse release over this object's collider by checking InputX.enabled.
 */
using UnityEngine;
using PRIDALIN;

public class MoreBtnEvent : MonoBehaviour {
	void OnMouseUpAsButton()
	{
		if(InputX.enabled)
		{
		}		
	}
}
