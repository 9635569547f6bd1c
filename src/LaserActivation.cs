using UnityEngine;

public class LaserActivation : MonoBehaviour
{

    public GameObject Muzzle;
    public GameObject Laser;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Laser follows Muzzle's active state every frame, and SetActive is called only when the
        // two differ.
        if (Muzzle.activeSelf)
        {
            if (!Laser.activeSelf)
            {
                Laser.SetActive(true);
            }
        }
        else if (Laser.activeSelf)
        {
            Laser.SetActive(false);
        }
    }
}
