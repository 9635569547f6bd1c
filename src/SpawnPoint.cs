/*
 * Spawns zombie waves from a fixed pool by moving pooled objects onto spawn-point transforms and
 * activating them, and it places three objectives at random spawn points. Each frame, Update
 * copies the shared ZombyDamegeR.ZombiesKilled count into ZombieTracker and calls
 * ZombiesManagement, which fires the wave whose threshold equals that count. The static
 * NewZombieSpawn flag gates every wave: firing a wave clears the flag, so the next wave needs it
 * set true again. Start sets the flag, resets the kill count and schedules ObjectiveManagement for
 * a single run three seconds later.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    /// <summary>
    /// Overwritten from ZombyDamegeR.ZombiesKilled every frame, so a value set anywhere else lasts
    /// at most one frame.
    /// </summary>
    public int ZombieTracker;
    static public int StaticScore;
    /// <summary>
    /// Waves index this array directly up to 28, so it needs at least 29 entries or the wave throws
    /// an IndexOutOfRangeException.
    /// </summary>
    public GameObject[] SpawnPointSet;
    /// <summary>
    /// Pooled zombies at indices 0..11 are reused across waves, so the array needs at least 12
    /// entries. A zombie that is still active when its index comes up again is simply moved to the
    /// new point.
    /// </summary>
    public GameObject[] ZombiesSet;
    /// <summary>
    /// Only indices 0..2 are used, so at least three entries are required.
    /// </summary>
    public GameObject[] objectives;

    /// <summary>
    /// Static, so every instance shares it and the value outlives scene loads; that is why Start
    /// resets it.
    /// </summary>
    public static bool NewZombieSpawn = true;
    // Use this for initialization
    void Start()
    {
        NewZombieSpawn = true;
        // Invoke schedules a single call, so objectives are placed three seconds in and not
        // refreshed by any repeat here.
        Invoke("ObjectiveManagement", 3);
        ZombieTracker = 0;
        // Resetting the shared kill count makes each scene start at the first wave threshold.
        ZombyDamegeR.ZombiesKilled = 0;
    }

    /// <summary>
    /// Waves fire at kill counts 0, 3, 7, 12, 18, 25, 33, 42 and 52, and they spawn 3, 4, 5, 6, 7,
    /// 8, 9, 10 and 10 zombies. The checks use equality together with NewZombieSpawn. A threshold
    /// passed while the flag is false, or skipped over, doesn't fire later.
    /// </summary>
    private void ZombiesManagement()
    {
        //***************LEVEL Spawning***********************
        if (Application.loadedLevel == 3)
        {
            if (ZombieTracker == 0 && NewZombieSpawn)
            {
                ZombiesSet[0].transform.position = SpawnPointSet[0].transform.position;
                ZombiesSet[0].SetActive(true);

                ZombiesSet[2].transform.position = SpawnPointSet[28].transform.position;
                ZombiesSet[2].SetActive(true);

                ZombiesSet[4].transform.position = SpawnPointSet[27].transform.position;
                ZombiesSet[4].SetActive(true);

                NewZombieSpawn = false;
            }
        }
        else
        {
            if (ZombieTracker == 0 && NewZombieSpawn)
            {
                ZombiesSet[0].transform.position = SpawnPointSet[0].transform.position;
                ZombiesSet[0].SetActive(true);

                ZombiesSet[2].transform.position = SpawnPointSet[1].transform.position;
                ZombiesSet[2].SetActive(true);

                ZombiesSet[4].transform.position = SpawnPointSet[2].transform.position;
                ZombiesSet[4].SetActive(true);

                NewZombieSpawn = false;
            }
        }

        //*****************************
        if (ZombieTracker == 3 && NewZombieSpawn)
        {
            ZombiesSet[6].transform.position = SpawnPointSet[3].transform.position;
            ZombiesSet[6].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[4].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[10].transform.position = SpawnPointSet[5].transform.position;
            ZombiesSet[10].SetActive(true);

            ZombiesSet[1].transform.position = SpawnPointSet[6].transform.position;
            ZombiesSet[1].SetActive(true);

            NewZombieSpawn = false;

        }
        //*****************************
        if (ZombieTracker == 7 && NewZombieSpawn)
        {
            ZombiesSet[3].transform.position = SpawnPointSet[7].transform.position;
            ZombiesSet[3].SetActive(true);

            ZombiesSet[5].transform.position = SpawnPointSet[8].transform.position;
            ZombiesSet[5].SetActive(true);

            ZombiesSet[7].transform.position = SpawnPointSet[9].transform.position;
            ZombiesSet[7].SetActive(true);

            ZombiesSet[9].transform.position = SpawnPointSet[10].transform.position;
            ZombiesSet[9].SetActive(true);

            ZombiesSet[11].transform.position = SpawnPointSet[11].transform.position;
            ZombiesSet[11].SetActive(true);

            NewZombieSpawn = false;
        }


        //*****************************
        if (ZombieTracker == 12 && NewZombieSpawn)
        {

            ZombiesSet[0].transform.position = SpawnPointSet[12].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[13].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[14].transform.position;
            ZombiesSet[4].SetActive(true);

            ZombiesSet[6].transform.position = SpawnPointSet[15].transform.position;
            ZombiesSet[6].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[16].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[10].transform.position = SpawnPointSet[17].transform.position;
            ZombiesSet[10].SetActive(true);
            NewZombieSpawn = false;
        }

        //*****************************
        if (ZombieTracker == 18 && NewZombieSpawn)
        {
            ZombiesSet[0].transform.position = SpawnPointSet[18].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[19].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[20].transform.position;
            ZombiesSet[4].SetActive(true);


            ZombiesSet[5].transform.position = SpawnPointSet[21].transform.position;
            ZombiesSet[5].SetActive(true);

            ZombiesSet[6].transform.position = SpawnPointSet[22].transform.position;
            ZombiesSet[6].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[23].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[10].transform.position = SpawnPointSet[24].transform.position;
            ZombiesSet[10].SetActive(true);
            NewZombieSpawn = false;
        }
        //*******************************

        if (ZombieTracker == 25 && NewZombieSpawn)
        {
            // In this wave, spawn points 26, 27 and 28 each receive two zombies, so those pairs
            // start on the same spot.
            ZombiesSet[0].transform.position = SpawnPointSet[25].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[26].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[27].transform.position;
            ZombiesSet[4].SetActive(true);

            ZombiesSet[5].transform.position = SpawnPointSet[28].transform.position;
            ZombiesSet[5].SetActive(true);

            ZombiesSet[6].transform.position = SpawnPointSet[24].transform.position;
            ZombiesSet[6].SetActive(true);

            ZombiesSet[7].transform.position = SpawnPointSet[28].transform.position;
            ZombiesSet[7].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[27].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[10].transform.position = SpawnPointSet[26].transform.position;
            ZombiesSet[10].SetActive(true);

            NewZombieSpawn = false;
        }

        //******************************************
        if (ZombieTracker == 33 && NewZombieSpawn)
        {
            // Walks the spawn points backwards, from 25 down to 17, one per zombie.
            ZombiesSet[0].transform.position = SpawnPointSet[25].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[24].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[23].transform.position;
            ZombiesSet[4].SetActive(true);

            ZombiesSet[5].transform.position = SpawnPointSet[22].transform.position;
            ZombiesSet[5].SetActive(true);


            ZombiesSet[6].transform.position = SpawnPointSet[21].transform.position;
            ZombiesSet[6].SetActive(true);


            ZombiesSet[7].transform.position = SpawnPointSet[20].transform.position;
            ZombiesSet[7].SetActive(true);


            ZombiesSet[8].transform.position = SpawnPointSet[19].transform.position;
            ZombiesSet[8].SetActive(true);


            ZombiesSet[9].transform.position = SpawnPointSet[18].transform.position;
            ZombiesSet[9].SetActive(true);


            ZombiesSet[10].transform.position = SpawnPointSet[17].transform.position;
            ZombiesSet[10].SetActive(true);


            NewZombieSpawn = false;
        }
        //**********************************
        if (ZombieTracker == 42 && NewZombieSpawn)
        {
            // Walks the spawn points backwards again, from 16 down to 7, covering ten zombies.
            ZombiesSet[0].transform.position = SpawnPointSet[16].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[15].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[14].transform.position;
            ZombiesSet[4].SetActive(true);

            ZombiesSet[5].transform.position = SpawnPointSet[13].transform.position;
            ZombiesSet[5].SetActive(true);

            ZombiesSet[6].transform.position = SpawnPointSet[12].transform.position;
            ZombiesSet[6].SetActive(true);

            ZombiesSet[7].transform.position = SpawnPointSet[11].transform.position;
            ZombiesSet[7].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[10].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[9].transform.position = SpawnPointSet[9].transform.position;
            ZombiesSet[9].SetActive(true);


            ZombiesSet[10].transform.position = SpawnPointSet[8].transform.position;
            ZombiesSet[10].SetActive(true);

            ZombiesSet[11].transform.position = SpawnPointSet[7].transform.position;
            ZombiesSet[11].SetActive(true);


            NewZombieSpawn = false;
        }

        //***************************************
        if (ZombieTracker == 52 && NewZombieSpawn)
        {
            // The int overload of Random.Range excludes its upper bound, so indices are 0..27 and
            // point 28 is never picked. Two zombies can draw the same point.
            ZombiesSet[0].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[0].SetActive(true);

            ZombiesSet[2].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[2].SetActive(true);

            ZombiesSet[4].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[4].SetActive(true);

            ZombiesSet[5].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[5].SetActive(true);

            ZombiesSet[6].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[6].SetActive(true);


            ZombiesSet[7].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[7].SetActive(true);

            ZombiesSet[8].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[8].SetActive(true);

            ZombiesSet[9].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[9].SetActive(true);

            ZombiesSet[10].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[10].SetActive(true);

            ZombiesSet[11].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            ZombiesSet[11].SetActive(true);

            NewZombieSpawn = false;
        }
    }

    /// <summary>
    /// Places only objectives that are inactive, each at a random spawn point from 0 to 27. Active
    /// ones keep their position, and two objectives can land on the same point.
    /// </summary>
    private void ObjectiveManagement()
    {
        if (!objectives[0].activeSelf)
        {
            objectives[0].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            objectives[0].SetActive(true);
        }

        if (!objectives[1].activeSelf)
        {
            objectives[1].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            objectives[1].SetActive(true);
        }
        if (!objectives[2].activeSelf)
        {
            objectives[2].transform.position = SpawnPointSet[Random.Range(0, 28)].transform.position;
            objectives[2].SetActive(true);

        }
    }


    /// <summary>
    /// A one-zombie sequence keyed to kill counts 0, 1 and 2, at points 28, 27 and 28, gated by the
    /// same flag as the waves.
    /// </summary>
    private void TempDamageIssue()
    {
        if (ZombieTracker == 0 && NewZombieSpawn)
        {

            ZombiesSet[0].transform.position = SpawnPointSet[28].transform.position;
            ZombiesSet[0].SetActive(true);

            NewZombieSpawn = false;
        }
        if (ZombieTracker == 1 && NewZombieSpawn)
        {

            ZombiesSet[0].transform.position = SpawnPointSet[27].transform.position;
            ZombiesSet[0].SetActive(true);

            NewZombieSpawn = false;
        }
        if (ZombieTracker == 2 && NewZombieSpawn)
        {

            ZombiesSet[0].transform.position = SpawnPointSet[28].transform.position;
            ZombiesSet[0].SetActive(true);

            NewZombieSpawn = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Copying the count before ZombiesManagement runs means the wave check sees this frame's
        // kill count.
        ZombieTracker = ZombyDamegeR.ZombiesKilled;

        ZombiesManagement();
    }
}
