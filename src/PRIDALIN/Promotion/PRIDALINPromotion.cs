/*
 * Holds the alert and More-button state in the one static Instance. EnablePromotionalInteraction
 * stores the given camera and turns InputX off, so game scripts see no input while Update raycasts
 * taps from that camera to the alert's No or Yes button. DisablePromotionInteraction turns InputX
 * back on. MoreButtonManager forwards a scene's More renderer only when an Instance exists.
 */
using UnityEngine;

namespace PRIDALIN.Promotion
{
	/// <summary>
	/// Promotion singleton on the PRIDALIN root: shows the start alert once per run, hands the alert
	/// its taps while it is up, and serves the More button.
	/// </summary>
	public class PRIDALINPromotion : PRIDALINSingleton<PRIDALINPromotion>
	{
		public static PRIDALINPromotion Instance;
		public AlertData alertData;
		public Material moreButtonMaterial;
		public event System.Action onLoadedMoreButtonTextures;
		public bool IsPromotionalInputDisabled = true;
		Camera alertCamera;
		bool alertShown;

		void Awake()
		{
			if(Instance == null)
				Instance = this;
			else if(Instance != this)
				Destroy(gameObject);
		}

		public void AtGameStart()
		{
			// alertShown is set before Show is called, so every later call on this instance
			// returns here.
			if(alertShown)
				return;
			alertShown = true;
			PRIDALINStartAlert.Instance.Show(alertData);
		}

		public void EnablePromotionalInteraction(Camera cam)
		{
			alertCamera = cam;
			IsPromotionalInputDisabled = false;
			InputX.enabled = false;
		}

		public void DisablePromotionInteraction()
		{
			IsPromotionalInputDisabled = true;
			InputX.enabled = true;
		}

		void Update()
		{
			if(IsPromotionalInputDisabled || alertCamera == null)
				return;
			// Input is read here rather than InputX, which reports nothing while this interaction
			// is on. A touch that began counts only when there was no mouse press this frame, and
			// then its position replaces the mouse position.
			bool tapped = Input.GetMouseButtonDown(0);
			Vector3 point = Input.mousePosition;
			if(!tapped && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				tapped = true;
				point = Input.GetTouch(0).position;
			}
			RaycastHit hit;
			if(!tapped || !Physics.Raycast(alertCamera.ScreenPointToRay(point), out hit))
				return;
			// The buttons are matched by the hit object's name, so a hit on any other collider
			// does nothing.
			if(hit.transform.name == "PRIDALINStartAlert_No_Btn")
				PRIDALINStartAlert.Instance.Close();
			else if(hit.transform.name == "PRIDALINStartAlert_Yes_Btn")
				PRIDALINStartAlert.Instance.Action();
		}

		public void SetMoreBtnRenderer(Renderer moreRenderer)
		{
			// With no moreButtonMaterial the button is hidden and onLoadedMoreButtonTextures is
			// not raised.
			bool show = CanShowMoreBtn();
			moreRenderer.gameObject.SetActive(show);
			if(!show)
				return;
			moreRenderer.material = moreButtonMaterial;
			if(onLoadedMoreButtonTextures != null)
				onLoadedMoreButtonTextures();
		}

		public bool CanShowMoreBtn()
		{
			return moreButtonMaterial != null;
		}
	}

	/// <summary>
	/// Scene scripts hand their More button renderer to the promotion through this.
	/// </summary>
	public class MoreButtonManager
	{
		public static MoreButtonManager instance = new MoreButtonManager();

		public void SetMoreButton(Renderer moreRenderer)
		{
			if(PRIDALINPromotion.Instance)
				PRIDALINPromotion.Instance.SetMoreBtnRenderer(moreRenderer);
		}
	}
}
