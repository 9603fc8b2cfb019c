/*
 * Store popup that shows two texts read from PlayerPrefs under the ids of AdsManager's first two
 * products, and passes purchase requests to Purchaser.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePage : PageAnimationBase {

	public static StorePage obj;
	public Text NoAdsTxt;
	public Text UnlockAllTxt;
	public Text[] texts;

	void Awake()
	{
		obj = this;
		Initialzepage();
		this.gameObject.SetActive (false);
	}

	void OnEnable()
	{
	
			Open (true, false);
		NoAdsTxt.text=PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id);
		UnlockAllTxt.text=PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id);
	}
	
	public override void backClose()
	{
		Close ();
	}

	public void CloseMe()
	{
		
		BackNavController.BackNavigationCheck ();
		Close ();
	}


	/// <summary>
	/// Only indexes 0 and 1 start a purchase; any other value does nothing.
	/// </summary>
	public void BuyItem(int i)
	{
		switch (i) {
		case 0 :
			Purchaser.Instance.BuyProductID(0);
			break;
		case 1:
			Purchaser.Instance.BuyProductID(1);
			break;
		}
	}
}
