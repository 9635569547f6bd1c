/*
 * Runs the in-game pause menu, sound toggle and level reload. Clicks are raycast from this
 * object's camera and matched by the name of the object they hit. Choosing replay starts an async
 * load, and Update then resizes LoadingBar from that load's progress each frame.
 */
using UnityEngine;
using PRIDALIN;



public class ReloadProgressBar : MonoBehaviour 
{
	public bool nextlevel = false;
	public TextMesh progressText;
	AsyncOperation async;
	public float prog;
	 
	public GameObject LoadingBar;
	public GameObject Skull;
	public GameObject hiddenMask;

	public Vector3 XFactor;
	
	public GameObject reloadBtn ;
	public GameObject attachbtn;
	public GameObject weaponchangebtn;
	
	 public	GameObject RadarSys;
	 public GameObject MainCameraSound;
	 public GameObject ResumeScreen;
	 public GameObject Pausebtn;
	 public GameObject Soundbtn;

	

	// Use this for initialization
	void Start () 
	{
		XFactor.x = 0.0f;
		  XFactor.x = 	LoadingBar.transform.localScale.x ;

		LoadingBar.SetActive (false);
		hiddenMask.SetActive (false);
		
		Skull.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			// Any time scale other than 1 counts as paused, so Escape resumes.
			if(Time.timeScale ==1)
			{
				GamePaused();
			}
			else
			{
				GameResumed();
			}
		}

		if(nextlevel)
		{
			XFactor.x = 	LoadingBar.transform.localScale.x ;
			progressText.text = "Loading: " + Mathf.Ceil(async.progress*100) + "%";
			
			// Bar width runs from 4 down to 0: progress 0.5 gives 50/25 = 2, then 4 - 2 = 2. The y
			// and z values keep whatever XFactor already held.
			XFactor.x =   Mathf.Ceil(async.progress*100)/ 25.0f;
			print ("XFactor" + XFactor.x);
			XFactor.x = 4-  XFactor.x;
			print (" New X Factor " + XFactor.x);
			
			LoadingBar.transform.localScale = XFactor;
		}

		// Because && binds tighter than ||, this is a mouse press or a newly begun first touch.
		if(InputX.GetMouseButtonDown(0) || InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit))
			{
				Debug.DrawLine(transform.position, ray.direction* 1000 , Color.yellow);
				
				if(hit.transform.gameObject.name == "ResumeReplay")
                {

					LoadingBar.SetActive(true);
					hiddenMask.SetActive(true);
					Skull.SetActive(true);
					// Only levels 3 and 4 start a load; from any other level the replay button
					// only shows the loading visuals.
					if(Application.loadedLevel ==3)
					{
						LoadNextLevel1(4);
					}
					else if(Application.loadedLevel ==4)
					{
						LoadNextLevel1(5);
					}
					
					Time.timeScale = 1;

                }

				if(hit.transform.gameObject.name == "ResumePlay")
				{
					GameResumed();
				}
				if(hit.transform.gameObject.name == "ResumeHome")
				{
					// Invoke runs on scaled time, so time must be unfrozen first or OnHomeClick
					// would never run.
					Time.timeScale = 1;
					Invoke("OnHomeClick" , 0.4f);
					
				}
				
				if(hit.transform.gameObject.name == "Pause")
				{
					Invoke("GamePaused" , 0.1f);
				
				}


				if(hit.transform.gameObject.name == "ResumeSound")
				{
					// The flag is static on StartScript and the listener volume is global, so the
					// choice reaches beyond this scene.
					if(StartScript.IsSoundOn)
					{
						print ("off");
						Soundbtn.SendMessage("DisableSoundMat");
						StartScript.IsSoundOn = false;
						AudioListener.volume = 0.0f;
						
					
					}
					else if(!StartScript.IsSoundOn)
					{
						print ("on");
						Soundbtn.SendMessage("EnableSoundMat");
						StartScript.IsSoundOn = true;
						AudioListener.volume = 1.0f;
						
					}
					
				}
			}
				
		}
		
		
	
	}
	
	void OnHomeClick()
	{
		Application.LoadLevel(1);
	}
	
	void GamePaused()
	{
		// Turning these colliders off means raycasts cannot hit these buttons while the game is
		// paused.
		reloadBtn.GetComponent<Collider>().enabled = false;
		weaponchangebtn.GetComponent<Collider>().enabled = false;
		attachbtn.GetComponent<Collider>().enabled = false;
		
		RadarSys.SetActive(false);
		
		if(!ResumeScreen.activeSelf)
		{
			ResumeScreen.SetActive(true);
		}
		Pausebtn.SetActive(false);
		
		// Update keeps running at a time scale of 0, which lets Escape or ResumePlay undo this.
		Time.timeScale = 0;
	}
	
	
	
	void GameResumed()
	{
		
		Time.timeScale = 1;
		
		reloadBtn.GetComponent<Collider>().enabled = true;
		weaponchangebtn.GetComponent<Collider>().enabled = true;
		attachbtn.GetComponent<Collider>().enabled = true;
		
		RadarSys.SetActive(true);
		
		if(!Pausebtn.activeSelf)
		{
			Pausebtn.SetActive(true);
		}
		ResumeScreen.SetActive(false);
	}
	
	public void LoadNextLevel1(int LevelNo) 
	{
		// Setting nextlevel makes Update start reading async.progress, which stays null until this
		// runs.
		async = Application.LoadLevelAsync(LevelNo);
		nextlevel = true;
	}

	
	
}
