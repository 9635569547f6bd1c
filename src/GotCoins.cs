using UnityEngine;

public class GotCoins : MonoBehaviour
{
    public Vector3 CurrentPosition;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Asks a parent to bring the coin back at this local position when it is disabled, and no
    /// receiver is required.
    /// </summary>
    void OnDisable()
    {
        SendMessageUpwards("CoinPrefabMade1", this.transform.localPosition, SendMessageOptions.DontRequireReceiver);
        CurrentPosition = transform.localPosition;
    }

}
