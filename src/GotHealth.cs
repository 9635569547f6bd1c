/*
 * When disabled, sends its local position upward as HealthPrefabMade1, which HealthPrefab handles,
 * then records that position.
 */
using UnityEngine;

public class GotHealth : MonoBehaviour 
{
    public Vector3 CurrentPosition;

void OnDisable()
    {
        SendMessageUpwards("HealthPrefabMade1", this.transform.localPosition, SendMessageOptions.DontRequireReceiver);
        CurrentPosition = transform.localPosition;
    }

}
