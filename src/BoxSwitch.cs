/*
 * Each frame, hides the inventory box while the lock box is active or the weapon is purchased, and
 * shows it otherwise.
 */
using UnityEngine;

public class BoxSwitch : MonoBehaviour {
	public GameObject LockBox;
	public GameObject InventoryBox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(LockBox.activeSelf || WeaponSelect.isPurchased)
		{
			// SetActive is called only when the state must change, not on every frame.
			if(InventoryBox.activeSelf)
			{
				InventoryBox.SetActive(false);
			}
		}
		else if(!LockBox.activeSelf && !WeaponSelect.isPurchased)
		{
			if(!InventoryBox.activeSelf)
			{
				InventoryBox.SetActive(true);
			}
		}
		else if(!LockBox.activeSelf && WeaponSelect.isPurchased)
		{
			print("m here");
			if(InventoryBox.activeSelf)
			{
				InventoryBox.SetActive(false);
			}
		}
	}
}
