using UnityEngine;

public class GamePauseLableBlink : MonoBehaviour
{
    public GameObject ResumeScreen;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows this label whenever ResumeScreen is active and hides it once it is not.
        if (ResumeScreen.activeSelf)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }
        else if( !ResumeScreen.activeSelf && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Blinks on a 2 second cycle: hidden at each tick and shown again one second later, so it is
    /// hidden 0–1s and visible 1–2s.
    /// </summary>
    void OnEnable()
    {
        InvokeRepeating("DisableRenderer", 0, 2f);
    }

    void OnDisable()
    {
        CancelInvoke("DisableRenderer");
    }

    void DisableRenderer()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        Invoke("EnableRenderer", 1f);
    }

    void EnableRenderer()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }
}
