using UnityEngine;

public class TargetBlinking : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Every second the renderer is hidden, then shown again half a second later, giving a 0.5
        // s on / 0.5 s off blink.
        InvokeRepeating("DisableRenderer", 0, 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void DisableRenderer()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        Invoke("EnableRenderer", 0.5f);
    }
    void EnableRenderer()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }
}
