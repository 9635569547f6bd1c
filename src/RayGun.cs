using UnityEngine;
using PRIDALIN;

[RequireComponent(typeof(LineRenderer))]
public class RayGun : MonoBehaviour 
{
    private Vector2 mouse;
	private float range = 100.0f;		// ray can be anywhere from character position to this far away.

    private RaycastHit hit; 			// declare that we use a "RaycastHit" datastructure later.
    private LineRenderer line; 
	public Material lineMaterial;
                                  
	void Start () 						// insert work horse functions in here.
	{
        line = GetComponent<LineRenderer>(); 		// declare that when we "line" that it is referring to the LineRenderer component.
		// Update writes indices 0 and 1, so the line needs exactly these two vertices.
		line.SetVertexCount (2); 					// declare that the line contains two vertices.
		line.GetComponent<Renderer>().material = lineMaterial; 		// assigns the "lineMaterial" to the line
		line.SetWidth(0.1f, 0.25f); 				// the start and end widths of the line
	}

    void Update()
    {
	     // Camera.main needs a camera tagged MainCamera in the scene.
	     Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
         if (Physics.Raycast(ray, out hit, range)) 		// collider occures in this statement
         {
             if (InputX.GetKey(KeyCode.U))         //use key
             {
			 	line.enabled = true;
			 	line.SetPosition (0, transform.position); 
                // The beam ends one unit off the hit surface along its normal, not on it.
                line.SetPosition(1, hit.point + hit.normal);
             }
             else 
             {
             	line.enabled = false;
             }
         }
         else
         {
         	line.enabled = false;
         }
    }
}
