/*
 * Glue for ads and promotion across scenes. Small components show an interstitial, register a
 * "More" button renderer, or report when the home view starts and ends. DownloadPopUpAtStart_New
 * fetches a promoted game once per run and shows a popup for it. PopupSelection buttons on that
 * popup either open the store page or close the popup. ObjectPoolng keeps five pre-made, inactive
 * copies of a prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;
using PRIDALIN.Bootstrap;
using PRIDALIN.Promotion;
using PRIDALIN.Ads;


public class LevelManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PRIDALINAdmanager.Instance.ShowInterstitial();
	}

}
		
public class LevelMoreManager : MonoBehaviour {
	public Renderer More;
	// Use this for initialization
	void Start () {
		
		
		MoreButtonManager.instance.SetMoreButton(More);
		
	}
	
	
}

public class MainSceneManager : MonoBehaviour
{
	public Renderer MoreRenderer;
	void Awake()
	{
		if(PRIDALINPromotion.Instance == null)
		{
			Application.LoadLevel(0);
			// Start would use the missing instance, and a disabled component gets no Start.
			enabled = false;
			return;
		}
	}
			void Start()
			{	
				PRIDALINPromotion.Instance.AtGameStart();
						
			
				
				MoreButtonManager.instance.SetMoreButton(MoreRenderer);
			}
			
			void OnEnable()
			{
				PRIDALINExitPopupInteraction.HomeViewStarted ();
				
				
				
			}

			void OnDisable()
			{
				PRIDALINExitPopupInteraction.HomeViewEnded ();
			}
			
		}
public class WeaponMoreManager : MonoBehaviour {
	public Renderer More;
	// Use this for initialization
	void Start () {
		
		MoreButtonManager.instance.SetMoreButton(More);
		
	}
	
}

public class InitTheAds : MonoBehaviour
{
	/// <summary>
	/// Being static, it is set true by the first Awake and stays true for the rest of the run.
	/// </summary>
	public static bool IsInitCompleted = false;
	void Awake()
	{
		if(!IsInitCompleted)
		{
			IsInitCompleted = true;
		}
	}

	void Start()
	{
	}


}
public class ShowFullScreenAds:MonoBehaviour
{

	void Start()
	{
	}

}

public class DownloadPopUpAtStart_New :MonoBehaviour
{
	
	
	public GameObject MoreGamePopup;

	public TextMesh myGameName;
	
	public GameObject TranspernetBG;
	public Transform TargetPosition;
	
	private string GameLink = string.Empty;

	/// <summary>
	/// Being static, it lets only the first Start in the run begin the fetch; later instances just
	/// hide their popup.
	/// </summary>
	public static bool shown = false;
 	public float MaximumLength = 20;
	private float CurrentLength;
	public Transform GameNameParent;
	
	private Vector3 GameNameScale = Vector3.one;

	private Vector3 StartPos;


 
	void Start ()
	{
		MoreGamePopup.SetActive(false); 

 			if(!shown)
    		{
	    		shown = true;
	       		StartCoroutine(LoadAndShow());
		
    		}
	
	
	}   
	
	

	private System.Collections.IEnumerator LoadAndShow()
	{
	
		WWW www = new WWW("http://promo.example/PromoService.aspx");
		yield return www;
				
		// A network error or a reply of three characters or fewer leaves the popup hidden, and
		// since shown is already true, nothing tries again this run.
		if (www.error == null && 	www.text.Length>3)
		{
						
			var data = www.text;
		
			if(www.error == null)
				{	
			 	var decoded = ANMiniJSON.Json.Deserialize(data) as Dictionary<string, object>;
					
					object gameName = string.Empty;
					object gameLink = string.Empty;
					
				
				
					// The reply must be a JSON object holding both Name and PackageName; otherwise
					// the coroutine ends and nothing is shown.
					if(( decoded == null)||  !decoded.TryGetValue("Name", out gameName) || !decoded.TryGetValue("PackageName", out gameLink))
					{
					
					 	
									yield break;
				}
				
					 
					

			 		// The package name is turned into a store link, which OpenGameInMarket opens
			 		// later.
			 		gameLink = "market://details?id=" + gameLink;
				
				GameLink = (string)gameLink;
				

					
					
					yield return new WaitForSeconds(2f);
					MoreGamePopup.SetActive(true);
					StartPos  = MoreGamePopup.transform.localPosition;
  					MoreGamePopup.SetActive(true);
  					TranspernetBG.SetActive(true);
					
					CurrentLength = ((string)gameName).Length;
				
				if(CurrentLength > MaximumLength)
				{
					
					
					// Long names are shrunk: a 25-character name with MaximumLength 20 scales the
					// name parent's x and y to 0.8, while names within the limit keep the parent's
					// current scale.
					float RelativeLength = MaximumLength/CurrentLength;
					GameNameScale.x = GameNameScale.y = RelativeLength;
					GameNameParent.localScale = GameNameScale;
					
					
				}
				myGameName.text = (string)gameName;
				
				
				
				
	  		}
		}
					
					
				
	}
	
	
	public void AnimateUpAndDestroy()
	{
		MoreGamePopup.SetActive(false);
		Invoke("EnableInput",0.1f);
		
		// Hides the popup at once and destroys this component's whole object 0.1 s later.
		Destroy(gameObject,0.1f);
		}
		
		void EnableInput()
		{
		}
		
		
		
	
		 
		
		
		public void OpenGameInMarket()
		{
			Application.OpenURL(GameLink);
		}
	
		
		
	}
	
	
public class PopupSelection :MonoBehaviour
{
	
 	public GameObject PopUpPerent;

	
 	public DownloadPopUpAtStart_New PopupObject;
	
	private string ObjectName = string.Empty;
	
	public float ScaleFactor = 0.5f;
	
	public Vector3 TouchedScale;
	public Vector3 DefaultScale;
	
	
	void Start ()
	{
 			ObjectName = gameObject.name;
		 
			DefaultScale = transform.localScale;
			TouchedScale = DefaultScale *ScaleFactor;
	}
	
	
	/// <summary>
	/// OnMouse events need a collider on this object. Pressing shrinks the button to ScaleFactor
	/// times its Start scale, which is half size by default.
	/// </summary>
	void OnMouseDown()
	{
	
 			 transform.localScale= TouchedScale;
		
	}   
	
	void OnMouseUp()
	{
	
  			transform.localScale = DefaultScale;
	} 
	
 	
 	/// <summary>
 	/// This fires only when the press is released over the same collider. "NoToPopUp" just closes
 	/// the popup, while any other name opens the store link first and then closes it.
 	/// </summary>
 	void OnMouseUpAsButton()
	{
		
				
		if(ObjectName == "NoToPopUp")
		{
			PopupObject.AnimateUpAndDestroy();
			
		
		}
		else
		{
			
			PopupObject.OpenGameInMarket();
			PopupObject.AnimateUpAndDestroy();
		
		}
		
 		transform.localScale = DefaultScale;
		
	}
	
	

}

public class ObjectPoolng : MonoBehaviour {

	
	public GameObject prefab; // pass your game object here
	private GameObject[] objectArray = new GameObject[5];
	/// <summary>
	/// Never lowered, so after five activations this pool's Createobject does nothing for the rest
	/// of the run.
	/// </summary>
	public int counter=0;
	void Start ()
	{
		for (int i = 0; i < objectArray.Length; i++)
		{
			// All five copies are created at the origin and deactivated before any of them can be
			// activated.
			objectArray[i] = (GameObject)Instantiate(prefab, new Vector3(0,0,0), Quaternion.identity);
			objectArray[i].SetActiveRecursively(false);         
		}
	}
	
	void Createobject()
	{
		if(counter<objectArray.Length){
		
		// Activates the first inactive copy it finds and moves it to the origin; the break limits
		// this to one copy per call.
		for (int i = 0; i < objectArray.Length; i++)
		{
				if (!objectArray[i].active)
				{
						counter=counter+1;
						print ("Counter"+counter);
						objectArray[i].SetActiveRecursively(true);
						objectArray[i].transform.position = new Vector3(0,0,0);

						break;
				}
				
		}
		}
	}
	
	void  Update ()
	{
		if (Input.GetKeyDown(KeyCode.A)) { 
			Createobject();

				}
	}
	
	void  DisableAndReset () {
	}
}
