using UnityEngine;

public class DisableAdd : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Called once from Start, so ads are disabled as soon as this object loads.
        AdvertisementHandler.DisableAds();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
