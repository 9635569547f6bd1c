/*
 * Casts a ray through the centre of the camera view and stores the hit point in the static
 * NewHitPoint for the dust scripts to read. A hit on a Zomby-tagged object triggers blood, adds 10
 * score and sends damage chosen by the current weapon tag. Any other hit activates pooled dust.
 */
using UnityEngine;

public class Firing : MonoBehaviour
{

	/// <summary>
	/// Static, so other scripts can place effects at the latest hit point without holding a
	/// reference to this component.
	/// </summary>
	public static Vector3 NewHitPoint;
	public GameObject hitDust;
	public GameObject PistolDamageParticle;
	public GameObject bloodParticleGP;
	public GameObject dustParticleGP;
	public GameObject Player;
	public AudioClip ZombiesHitSound;



	/// <summary>
	/// Kept as a field so the last raycast result outlives Fire; Update copies its point into
	/// NewHitPoint every frame.
	/// </summary>
	RaycastHit hit ;

	void Fire ()
	{
		Vector3 Forward = transform.TransformDirection(Vector3.forward) * 100;
		// Viewport point (0.5, 0.5) is the screen centre at any resolution, so the shot follows
		// the middle of the camera view.
		Ray ray = GetComponent<Camera> ().ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		if (Physics.Raycast (ray, out hit)) 
        {
			NewHitPoint = hit.point ;
			Debug.DrawRay(transform.position, Forward , Color.green);
			
            if (hit.transform.tag == "Zomby")
            {    
                bloodParticleGP.SendMessage("ActMe");
                Player.SendMessage("ScoreManagement", 10);
                // Damage by weapon tag: 500Coins sends 2, 600Coins 3, 700Coins 4 and 1000Coins 6;
                // any other tag sends no damage, though blood and score still happen.
                if (WeaponInventoryAndSwitch.CurrentWEaponTag == "500Coins")
                {
                    hit.transform.SendMessage("ZombiHurts", 2);
                }
                else if (WeaponInventoryAndSwitch.CurrentWEaponTag == "600Coins")
                {
                    hit.transform.SendMessage("ZombiHurts", 3);
                }
                else if (WeaponInventoryAndSwitch.CurrentWEaponTag == "700Coins")
                {
                    hit.transform.SendMessage("ZombiHurts", 4);
                }
                else if (WeaponInventoryAndSwitch.CurrentWEaponTag == "1000Coins")
                {
                    hit.transform.SendMessage("ZombiHurts", 6);
                }
            }
            // dust planes and hit dust
            else if (hit.transform.tag != "Zomby")
            {
                dustParticleGP.SendMessage("ActDust");
            }
            else
            {
                hitDust.transform.position = NewHitPoint;
                hitDust.SetActive(true);
            }
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        NewHitPoint = hit.point;
	}


    void DisableHitDust()
    {
        if(hitDust.activeSelf)
        hitDust.SetActive(false);
    }

    void DisablePistolDamageParticle()
    {
        if (PistolDamageParticle.activeSelf)
        PistolDamageParticle.SetActive(false);
    }

    /// <summary>
    /// Disabling this component stops Update's per-frame copy of the hit point until EnableFire
    /// turns it back on.
    /// </summary>
    void DisableFire()
    {
        this.enabled = false;
    }

    void EnableFire()
    {
        this.enabled = true;
    }

    void Start ()
    {
	
	}
}
