using UnityEngine;

public class DisableRadar : MonoBehaviour
{
    public GameObject Radar;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Radar stays hidden for as long as this object is active, and OnDisable shows it again.
    /// </summary>
    void OnEnable()
    {
        Radar.SetActive(false);
    }

    void OnDisable()
    {
        if (!Radar.activeSelf)
        {
            Radar.SetActive(true);
        }
    }
}
