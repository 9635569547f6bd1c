/*
 * Remembers which dust pool list an object belongs to and hands it back to that list after a
 * requested delay; disabling the object drops a pending return.
 */
using UnityEngine;

public class DustProperties : MonoBehaviour 
{
	public int ListIndex;
    
	void OnDisable () 
	{
		// cancel any pending return to the pool
		CancelInvoke();
	}
    
    public void InvokeDustDestruction(float delay)
    {
        Invoke("DestroyDustSelf", delay);
    }
    
    public void DestroyDustSelf()
    {
        DustPoolManager.PutObjectInDustPool(ListIndex, gameObject);
    }
}
