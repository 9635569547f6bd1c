/*
 * Spins the object about its up axis and, on each enable, floats it upward briefly and hides it
 * after 5 seconds, unless a trigger contact hides it first and sends CoinRecieved with 10 to
 * Player.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
	public int rotationSpeed;
    public GameObject Player;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (gameObject.activeSelf)
        transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
	}

    void GoUp()
    {
        if (gameObject.activeSelf)
        transform.Translate (Vector3.up*Time.deltaTime);  
    }

    void CanInvoke()
    {
        CancelInvoke("GoUp");
    }


    void OnEnable()
    {
        // GoUp repeats every 0.01 seconds until CanInvoke cancels it at 0.3 seconds, so the rise
        // lasts about 0.3 seconds of frames.
        InvokeRepeating("GoUp",0,0.01f);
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
