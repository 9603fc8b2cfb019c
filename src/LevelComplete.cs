/*
 * Shows the level-complete page, unlocks the next level each time it is shown, and returns to
 * level selection on back.
 */
using UnityEngine;

public class LevelComplete : PageAnimationBase
{
    public static LevelComplete instance;
    public GameObject mgButtons;
	public static int Discountval=3;
	public GameObject DiscountObjOn;
	void Awake()
	{
		instance =this;
		Initialzepage();
		gameObject.SetActive(false);
		mgButtons.SetActive(false);
	}
	void OnEnable()
	{
        // Discountval starts at 3 and grows by one per show, so the discount check runs on the
        // first show, the fourth, the seventh and so on.
        if(Discountval%3==0)
        {
        Invoke("DiscountPopUp", 0.5f);
        }
		Open();

        LevelSelection.UnlockNextLevel();
        RPlayer.obj.PlaySource3Clip(0, 0, " no char sound");
        mgButtons.SetActive(true);
        Invoke("ShowAds", AdsManager.Instance.levelCompleteAdDelay+1);
		Discountval++;

	}

	public void DiscountPopUp()
	{
		// Shows the discount only when both prefs read 0, which they also do when absent, and the
		// ads manager has discounts on.
		if(PlayerPrefs.GetInt("UnlockAll")==0&&PlayerPrefs.GetInt("Discount")==0&&AdsManager.Instance.isDiscountOn)
		{
			DiscountObjOn.SetActive(true);
		}
	}
    
    void ShowAds()
    {
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, LevelsManager.currentLevel);
    }
	
	public override void backClose()
	{
		Close(true); NextLevel();
	}
	
	public void CloseMe()
	{
	    
	}
	
	public void NextLevel()
	{
        Loading.Instance.LoadLevel("LevelSelection", true);
	}
	
}
