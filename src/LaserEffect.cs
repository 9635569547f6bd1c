/*
 * Each frame draws a line from this object along its forward direction, ending at the first
 * collider the ray hits, or 100 units out when it hits nothing.
 */
using UnityEngine;

public class LaserEffect : MonoBehaviour
{
    public LineRenderer DrawLine;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit = new RaycastHit();
        
        DrawLine.SetPosition(0, ray.origin);

        if (Physics.Raycast(ray, out hit))
        {
            DrawLine.SetPosition(1, hit.point);
        }
        else DrawLine.SetPosition(1, ray.GetPoint(100));
    }
}
