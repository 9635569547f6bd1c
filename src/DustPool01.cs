using UnityEngine;

public class DustPool01 : MonoBehaviour
{

    public GameObject[] dustPool;
    public int counter;
    // Use this for initialization
    void Start()
    {
        counter = 0;
        while (counter < 5)
        {
            counter ++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing A moves counter on only while the slot it points at is active, and never past
        // the last slot.
        if(PRIDALIN.InputX.GetKeyDown(KeyCode.A) && counter < dustPool.Length - 1 && dustPool[counter].activeSelf)
        {
            counter++;
            print("Counter" + counter);
        }

    }

    /// <summary>
    /// Always turns off slot 0, whatever counter holds.
    /// </summary>
    void DisableParticle()
    {
        dustPool[0].SetActive(false);
    }
}
