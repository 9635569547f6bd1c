/*
 * Plays a reload tilt whenever WeaponChangeScript.ReloadWeapon is set. LateUpdate rolls the gun
 * about z until the accumulated angle temp passes 90, then rolls it back until temp drops below 1.
 * While temp is 1 or more, the controller's WeaponChangeScript stays disabled, so switching waits
 * for the reload. GunChange separately pitches the gun until tempRot, starting at 24.525, falls
 * below zero.
 */
using UnityEngine;

public class GunReload : MonoBehaviour
{
    public bool turnLeft;
    public bool turnRight;
    public float rotationVal;
    public float temp;
    public int WNo;
    public GameObject controller;
    public bool GunChange;
    public float GunRotVal;
    private float tempRot = 24.525f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (WeaponChangeScript.ReloadWeapon)
        {
            turnLeft = true;
        }
        if (temp < 1)
        {
            controller.GetComponent<WeaponChangeScript>().enabled = true;
        }
        else
        {
            controller.GetComponent<WeaponChangeScript>().enabled = false;
        }

        if (GunChange)
        {
            if (tempRot <0)
            {
                GunChange = false;
                tempRot = 24.525f;
            }
            else
            {
                tempRot-=GunRotVal;
                GunRotVal = Mathf.Lerp(0, 20, Time.deltaTime * 5);
                transform.Rotate(new Vector3(-GunRotVal, 0 , 0));
            }
            
        }
    }

    void LateUpdate()
    {
        if (turnLeft)
        {
            if (temp > 90)
            {
                turnLeft = false;
                turnRight = true;
            }
            else
            {
                // Lerp(0, 90, deltaTime) equals 90 times deltaTime: at 60 fps that is 1.5 degrees
                // a frame, about 90 degrees per second.
                rotationVal = Mathf.Lerp(0, 90, Time.deltaTime);
                transform.Rotate(new Vector3(0, 0, rotationVal));
                temp += rotationVal;
            }
        }

        if (turnRight)
        {
            // The roll back reuses the last step from the forward roll as a fixed amount per
            // frame.
            temp -= rotationVal;
            transform.Rotate(new Vector3(0, 0, -rotationVal));
            if (temp < 1)
            {
                turnLeft = false;
                turnRight = false;
            }
        }
    }
}
