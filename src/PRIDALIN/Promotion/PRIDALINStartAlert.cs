/*
 * A pop-up alert kept as a single instance that shows promotional AlertData (title, message,
 * button labels and colours), slides its panel in, and on Close or Action slides it out and turns
 * ads back on; Action also opens the data's url. Show stores the data and fills the fields through
 * SetUp, then activates and animates the alert only when promotional input is disabled.
 * CanInteract blocks Close and Action while a slide runs. Start hides the object, keeps it across
 * scene loads and moves it under the PRIDALIN root.
 */
using UnityEngine;
using System.Collections;

namespace PRIDALIN.Promotion
{
	public class PRIDALINStartAlert : PRIDALINSingleton<PRIDALINStartAlert>
	{
		/// <summary>
		/// Set to false for the length of a slide animation; Close and Action ignore input then.
		/// </summary>
		private bool CanInteract = true;
		public TextMesh Title , Message , No , Yes;
		public Renderer TitleRenderer , ButtonRenderer , MainBGRenderer ;
		public float MaxMessageSize;
		public Transform CommonParent;
		private bool isFirstTime = true;
		public Camera ThisCamera;
		/// <summary>
		/// Set by Awake; any later copy destroys its own object.
		/// </summary>
		public static PRIDALINStartAlert Instance ;
		public bool DataLoaded;
		public PRIDALINPromotionElement AssignedElement;
		public AlertData alertdata;

		#region MonoBehaviour Events
		/// <summary>
		/// In the editor, fills unassigned references by searching a fixed child hierarchy; a null
		/// Title fills every text and renderer field at once.
		/// </summary>
		void OnDrawGizmos()
		{
			if(ThisCamera == null)
			{
				ThisCamera = transform.FindChild("Camera").GetComponent<Camera>();
			}
			if(CommonParent==null)
			{
				CommonParent=transform.FindChild("CommonParent");
			}
			if(Title==null)
			{
				Title = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>();
				Message=transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Message").GetComponent<TextMesh>();
				No = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
				Yes=transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_Yes_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
				TitleRenderer=transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_UpperPanel").GetComponent<Renderer>();
				ButtonRenderer=transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").GetComponent<Renderer>();
				MainBGRenderer=transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_BG").GetComponent<Renderer>();
			}			
		}
	    void Awake () {
			//Check if instance already exists
			
			if (Instance == null)
				
				//if not, set instance to this
				Instance = this;
			
			//If instance already exists and it's not this:
			else if (Instance != this) 
				
				//Then destroy its object. This enforces our singleton pattern, meaning there can only ever be one instance of this script
				Destroy (gameObject);    
	    }
		// Use this for initialization
		void Start ()
		{
			gameObject.SetActive(false);
			// Kept across scene loads and reparented under the PRIDALIN root after being hidden.
			DontDestroyOnLoad(gameObject);
			PRIDALINHandling.MakeChildOfPRIDALIN(this.transform);
		}
		IEnumerator AnimateToShow()
		{
			CanInteract=false;
			// The panel starts 35 units up and, after a half-second wait, for one second moves 20
			// times deltaTime of the remaining distance each frame toward the origin.
			Vector3 StartPoint=new Vector3(0,35,-1.651632f);
			CommonParent.localPosition=StartPoint;
			yield return new WaitForSeconds(.5f);
			float TimeStarted=Time.time;
			while(Time.time-TimeStarted<1)
			{
				CommonParent.localPosition=Vector3.Lerp(CommonParent.localPosition,new Vector3(0,0,-1.651632f),Time.deltaTime*20);
				yield return new WaitForEndOfFrame();
			}
			CanInteract=true;
		}
		#endregion
		public void Close()
		{
			if(CanInteract)
			{
				// Input is handed back and ads restored before the slide-out starts.
				PRIDALINPromotion.Instance.DisablePromotionInteraction();
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(true);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowBannerAd();
				StartCoroutine(AnimateToHide());
			}
		}
		public void Action()
		{
			if(CanInteract)
			{
				// Close runs first, so ads and input are restored before the url opens.
				Close();
				Debug.Log("Alert yes :"+alertdata.url);
				Application.OpenURL(alertdata.url);
			}
		}
		IEnumerator AnimateToHide()
		{
			CanInteract=false;

			
			// The hide loop is timed in real time, while each step still scales by deltaTime.
			float TimeStarted=Time.realtimeSinceStartup;
			Vector3 StartPoint=new Vector3(0,0,-1.651632f);		
			Vector3 Target=new Vector3(0,30,-1.651632f);
			CommonParent.localPosition=StartPoint;
			while(Time.realtimeSinceStartup-TimeStarted<1)
			{
				CommonParent.localPosition=Vector3.Lerp(CommonParent.localPosition,Target	,Time.deltaTime*20);
				yield return new WaitForEndOfFrame();
			}
			CanInteract=true;

			// The object is hidden only after the slide has finished.
			gameObject.SetActive(false);
		}
		public void SetUp(AlertData alertData)
		{
			Title.text = alertdata.gameName;
			No.text = alertData.buttonNoText;
			Yes.text = alertData.buttonYesText;
					
			No.name = "PRIDALINStartAlert_No_Btn";
			Yes.name = "PRIDALINStartAlert_Yes_Btn";		

			Debug.Log("Alert message : "+alertdata.backGroundMessage);
			// A null message or one under 4 characters gets the default text; otherwise a line
			// break follows every period, so "Hi. Go." becomes two lines.
			if(alertData.backGroundMessage == null || alertData.backGroundMessage.Length < 4)
			{
				Message.text =  "FREE for Limited Time!!\nDownload Now?";
			}
			else
			{
				try
				{
					Message.text = alertData.backGroundMessage.Replace(".",".\n");	
				}
				catch{
					Message.text =  "FREE for Limited Time!!\nDownload Now?";
				}
					
			}
				
			
			// If any colour assignment throws, the text turns white and the panels take fixed
			// fallback colours; sharedMaterial changes reach every renderer that shares those
			// materials.
			try
			{
				Title.color =  alertData.headerTextColor;
				No.color=Yes.color = alertData.buttonTextColor;
				TitleRenderer.sharedMaterial.color=alertData.headerColor;
				ButtonRenderer.sharedMaterial.color=alertData.buttonColor;
				MainBGRenderer.sharedMaterial.color=alertData.backGroundColor;
				Message.color=alertData.backGroundTextColor;
			}
			catch(System.Exception e)
			{
				print(e.Message+","+e.StackTrace);
				Title.color=No.color=Yes.color=Color.white;
				TitleRenderer.sharedMaterial.color=new Color(0.0f,0,1f,1);
				ButtonRenderer.sharedMaterial.color=new Color(0.0f,0,1f,1);
				MainBGRenderer.sharedMaterial.color=new Color(0.8627451f,1,1f,1);				
			}
		}
		public void Show(AlertData alertData)
		{
			try
			{
				// Must come before SetUp, which reads the title and the logged message from this
				// field rather than from its parameter.
				alertdata = alertData;
				SetUp(alertData);
				// The alert is activated and slid in only when promotional input is disabled; ads
				// are hidden in either case.
				if(PRIDALINPromotion.Instance.IsPromotionalInputDisabled)
				{
					PRIDALINPromotion.Instance.EnablePromotionalInteraction(ThisCamera);
					gameObject.SetActive(true);
					StartCoroutine(AnimateToShow());				
				}
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(false);
			
			}catch(System.Exception e) {
				// On any failure, ads are turned back on and the banner is shown.
				Debug.Log(e.Message+","+e.StackTrace);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowAds(true);
				PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowBannerAd();
			}
			
			
		}
		/// <summary>
		/// Word-wraps a TextMesh to TextMaxLength world units: words are added one at a time, the
		/// rendered width is measured, and a word that pushes past the limit is moved to a new
		/// line.
		/// </summary>
		public void SetText(TextMesh txtMesh,float TextMaxLength)
		{
			TextMesh txt=txtMesh;
			string TempText=txt.text.ToString();
			string[] split=TempText.Split(new char[] { (char)32});
			string NewStr=string.Empty;
			for(int j=0;j<split.Length;j++)
			{
				string currentString=split[j].Trim();
				if(j==0)
				{
					NewStr=split[0];
					TempText=NewStr;
					txt.text = TempText;
				}
				if(j>0)
				{
					NewStr= NewStr+" "+currentString;
					TempText=NewStr;
					txt.text = TempText;
				}

				float x=	txt.GetComponent<Renderer>().bounds.size.x;
	
				if( x > TextMaxLength )
				{
					// Only the word's own length is cut, so the joining space stays: "a b" becomes
					// "a " and then "a \nb".
					NewStr=NewStr.Substring(0, NewStr.Length-currentString.Length);
					NewStr=NewStr+"\n"+currentString;
					TempText=NewStr;
					txt.text = TempText;
				}
			}
		}
		/// <summary>
		/// Expects a leading character such as '#' followed by six hex digits, so #FF8000 gives r
		/// 1, g 128/255, b 0; #000 is a special case for opaque black, and alpha stays 1 from
		/// Color.white.
		/// </summary>
		Color HexToColor(string Hex)
		{
			Hex=Hex.Substring(1).ToUpper();			
			if(Hex=="000")
			{
				return new Color(0f,0f,0f,1f);
			}
			string r=Hex.Substring(0,2);
			string g=Hex.Substring(2,2);
			string b=Hex.Substring(4,2);
			Color col=Color.white;
			col.r=HexToInt(r)/255f;
			col.g=HexToInt(g)/255f;
			col.b=HexToInt(b)/255f;
			return col;
		}
		int HexToInt(string hex) 
		{
			char digit1 = hex[0];
			char digit2 = hex[1];
			return HexDigitToInt(digit1) * 16 + HexDigitToInt(digit2);
		}
		int HexDigitToInt(char hexChar)
		{
			if( char.IsDigit(hexChar) ){
				return int.Parse(hexChar.ToString());
			}

			// Letters map by their offset from 'A', so 'A' is 10 and 'F' is 15; HexToColor
			// upper-cases the text first.
			return hexChar + 10 - 'A';
		}	
		
	}
}
