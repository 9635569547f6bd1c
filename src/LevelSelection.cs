/*
 * Runs the stage-select screen. Start shows the saved coin total and hides the loading visuals,
 * and each tap is raycast from this object's camera against named colliders. "Back" loads scene 1
 * after 0.4 s. "Stage1" and "Stage2" show the loading bar, turn off every button collider so no
 * second tap can start another load, and begin an asynchronous load of scene 4 or 5. After that,
 * Update redraws the percentage and the bar each frame from the shared AsyncOperation.
 */
using UnityEngine;
using PRIDALIN;

public class LevelSelection : MonoBehaviour {
	public bool nextlevel;

	public TextMesh progressText;
	private AsyncOperation async;
	public float prog;

	public GameObject LoadingBar;
	public GameObject Skull;
	public GameObject hiddenMask;

	public GameObject Stage01;
	public GameObject Stage02;
	public GameObject BackBtn;
	public Vector3 XFactor;

	public TextMesh CurrentCoinsText;
	public int CurrentCoin;
	void Start() {
		XFactor.x = 0.0f;
		XFactor.x = LoadingBar.transform.localScale.x;

		CurrentCoin = PlayerPrefs.GetInt("CoinEarned");
		CurrentCoinsText.text=""+CurrentCoin;
		LoadingBar.SetActive(false);
		hiddenMask.SetActive(false);
		Skull.SetActive(false);

		Stage01.GetComponent<Collider>().enabled= true;
		Stage02.GetComponent<Collider>().enabled= true;
		BackBtn.GetComponent<Collider>().enabled= true;
	}

	void Update(){
		if(nextlevel==true){
		XFactor.x = LoadingBar.transform.localScale.x;
		progressText.text = "Loading: " + Mathf.Ceil(async.progress * 100) + "%";
		// The bar's x scale is half the fraction still left to load: progress 0.37 gives 37, then
		// 0.185, and 0.5 - 0.185 leaves x at 0.315; at full progress it reaches 0.
		XFactor.x =( Mathf.Ceil(async.progress * 100)/200);
		XFactor.x = 0.5f - XFactor.x;
		// Only x is ever written here, so the bar's y and z scale come from XFactor's inspector
		// values.
		LoadingBar.transform.localScale = XFactor;
	
		}

		if (InputX.GetMouseButtonDown (0) ||
			(InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {	
			Ray ray = GetComponent<Camera>().ScreenPointToRay (InputX.mousePosition);
			RaycastHit hit = new RaycastHit ();				
			if (Physics.Raycast (ray, out hit)) {
				Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
				if (hit.transform.gameObject.name == "Back") {
					Invoke("LoadweaponSeleLevel",0.4f);
				}				
				if (hit.transform.gameObject.name == "Stage1") {
								LoadingBar.SetActive(true);
								hiddenMask.SetActive(true);
								Skull.SetActive(true);

								Stage01.GetComponent<Collider>().enabled= false;
								Stage02.GetComponent<Collider>().enabled= false;
								BackBtn.GetComponent<Collider>().enabled= false;
								LoadNextLevel1(3);
				}
				if (hit.transform.gameObject.name == "Stage2") {
								LoadingBar.SetActive(true);
								hiddenMask.SetActive(true);
								Skull.SetActive(true);

								Stage01.GetComponent<Collider>().enabled= false;
								Stage02.GetComponent<Collider>().enabled= false;
								BackBtn.GetComponent<Collider>().enabled= false;
						LoadNextLevel2(4);
				}


				}


		}



	}

	void LoadweaponSeleLevel(){
		Application.LoadLevel(1);
	}



	public void LoadNextLevel1(int LevelNo) {
		LevelNo = 4;
		async = Application.LoadLevelAsync(LevelNo);

		// This is set after async is assigned because Update reads async as soon as the flag is
		// true.
		nextlevel = true;
	}
	public void LoadNextLevel2(int LevelNo) {
		LevelNo = 5;
		async = Application.LoadLevelAsync(LevelNo);
		
		nextlevel = true;
	}
}
