/*
 * Shows the More button only when the promotion singleton allows it, checking on enable and again
 * each time its button textures finish loading. If the singleton is missing at Start, scene 0 is
 * loaded instead.
 */
using UnityEngine;
using PRIDALIN.Promotion;

public class WebserviceDemo : MonoBehaviour {
	public GameObject MoreBtn;
	public Renderer moreBtnRenderr;

	void Start () {
		if(!PRIDALINPromotion.Instance)
		{
			Application.LoadLevel(0);
			return;
		}
		PRIDALINPromotion.Instance.SetMoreBtnRenderer(moreBtnRenderr);
	}
	void OnEnable()
	{
		MoreBtn.SetActive(false);
		if(PRIDALINPromotion.Instance)
		{
			ShowMoreBtn();
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures += ShowMoreBtn;
		}
		
	}
	void OnDisable()
	{
		if(PRIDALINPromotion.Instance)
		{
			// Removes the handler that OnEnable added, so an inactive button gets no more texture
			// callbacks.
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures -= ShowMoreBtn;		
		}

	}
	void ShowMoreBtn()
	{
		if(PRIDALINPromotion.Instance.CanShowMoreBtn())
		{
			MoreBtn.SetActive(true);
		}

	}
}
