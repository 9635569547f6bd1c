/*
 * Adds recoil while WeaponChangeScript.IsAttacking. Each such frame raises targetX by force. The
 * applied pitch ang.x eases toward targetX at upSpeed while targetX decays to zero at dnSpeed, and
 * the result is subtracted from the starting local angles.
 */
using UnityEngine;

public class GunShake : MonoBehaviour
{

    private Vector3 ang0;
    private Vector3 ang = Vector3.zero;
    private float targetX;

    public float force = 2.5f;
    public float upSpeed = 9;
    public float dnSpeed = 20;


    // Use this for initialization
    void Start()
    {
        ang0 = transform.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (WeaponChangeScript.IsAttacking)
        {
            Recoil();
        }

        ang.x = Mathf.Lerp(ang.x, targetX, upSpeed * Time.deltaTime);
        transform.localEulerAngles = ang0 - ang;
        targetX = Mathf.Lerp(targetX, 0f, dnSpeed * Time.deltaTime);

    }


    void Recoil()
    {
        targetX += force;
    }


    void DisableWeaponShake()
    {
        this.enabled = false;
    }

    void EnableWeaponShake()
    {
        this.enabled = true;
    }
}
