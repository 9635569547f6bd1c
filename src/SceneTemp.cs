/*
 * Pressing L loads level 3 and keeps Coin, Coin2, ControllerCam, Objectives, Dlight, Player and
 * SimpleMobileControls alive across the load. If the zombie spawn points are active, they and
 * ZombiesSet are hidden, kept, given preset counters and switched back on two seconds later.
 */
using UnityEngine;
using PRIDALIN;

public class SceneTemp : MonoBehaviour 
{

	public GameObject Coin;
	public GameObject Coin2;
	public GameObject ControllerCam;
	public GameObject Objectives;
	public GameObject Dlight;
	public GameObject Player;
	public GameObject SimpleMobileControls;
	public GameObject ZombieSpawnPoints;
	public GameObject ZombiesSet;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(InputX.GetKeyDown(KeyCode.L))
		{
				// The new scene loads after this frame, so the DontDestroyOnLoad calls that follow
				// still take effect.
				Application.LoadLevel(3);
				 DontDestroyOnLoad(Coin);
				 DontDestroyOnLoad(Coin2);
				DontDestroyOnLoad(ControllerCam);
				DontDestroyOnLoad(Objectives);
				DontDestroyOnLoad(Dlight);
				DontDestroyOnLoad(Player);
				 DontDestroyOnLoad(SimpleMobileControls);

			if(ZombieSpawnPoints.activeSelf)
			{
				ZombieSpawnPoints.SetActive(false);
				ZombiesSet.SetActive(false);
				
				 DontDestroyOnLoad(ZombieSpawnPoints);
				 DontDestroyOnLoad(ZombiesSet);
				ZombyDamegeR.ZombiesKilled = 52;
				SpawnPoint.NewZombieSpawn = true;
				
	
				Invoke("ResumePlay", 2);
			}
		}


	
	}

	void ResumePlay()
	{
		ZombieSpawnPoints.SetActive(true);
				ZombiesSet.SetActive(true);
	}

	void Awake()
	{

	}
	
}
