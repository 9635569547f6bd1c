/*
 * Rotates the object about its up axis at rotationSpeed degrees per second. On every enable it
 * lifts the object for 0.3 seconds and schedules it to switch off after 5 seconds. Entering a
 * trigger switches it off at once and tells Player CoinRecieved with 10.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour {

    public int rotationSpeed;
    public GameObject Player;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeSelf)
            transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
    }

    void GoUp()
    {
        if (gameObject.activeSelf)
            transform.Translate(Vector3.up * Time.deltaTime);
    }

    void CanInvoke()
    {
        CancelInvoke("GoUp");
    }


    void OnEnable()
    {
        InvokeRepeating("GoUp", 0, 0.01f);
        Invoke("CanInvoke", 0.3f);
        Invoke("DisableAfterTimer", 5f);
    }

    void DisableAfterTimer()
    {
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
    }


    void OnTriggerEnter()
    {
        gameObject.SetActive(false);
        Player.SendMessage("CoinRecieved", 10);
    }
}
