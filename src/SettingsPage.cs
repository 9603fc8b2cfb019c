/*
 * Settings popup that toggles music and sound, saves each choice to PlayerPrefs as 1 or 0 and
 * passes it on to RPlayer. It also opens and closes through the base animations and can leave for
 * the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPage : PageAnimationBase {

	public static SettingsPage obj;

	public Sprite onSTexture, offSTexture, onMTexture, offMTexure;
	public Image musicBtnImage, soundBtnImage;

	private bool isMusicOn = true, isSoundOn = true;

	/// <summary>
	/// Initialises while still active so the child jelly components are found, then hides the page
	/// until it is first shown.
	/// </summary>
	void Awake()
	{
		obj = this;
		Initialzepage();
		this.gameObject.SetActive (false);
	}
	void OnEnable()
	{
		Open ();
		UpdateBtnStatuses ();
	}
	
	public override void backClose()
	{
		Close ();
	}
	
	/// <summary>
	/// Mirrors RPlayer's mute flags; only the off sprites are assigned here.
	/// </summary>
	private void UpdateBtnStatuses()
	{
		isMusicOn = !RPlayer.ismutemusic;
		isSoundOn = !RPlayer.ismutesound;
		
		if(RPlayer.ismutemusic)
			musicBtnImage.overrideSprite = offMTexure;
		if(RPlayer.ismutesound)
			soundBtnImage.overrideSprite = offSTexture;
	}
	
	public void OnOffMusic()
	{
		// Flips the local flag rather than reading RPlayer, so it relies on UpdateBtnStatuses
		// having synced the flag when the page was enabled.
		isMusicOn = !isMusicOn;
		PlayerPrefs.SetInt("MusicStatus", isMusicOn ? 1 : 0);

		if(isMusicOn)
		{
			musicBtnImage.overrideSprite = onMTexture;
			RPlayer.obj.EnableMusic();
		}
		else
		{
			musicBtnImage.overrideSprite = offMTexure;
			RPlayer.obj.DisableMusic();
		}
	}
	
	public void OnOffSound()
	{
		isSoundOn = !isSoundOn;
		PlayerPrefs.SetInt("SoundStatus", isSoundOn ? 1 : 0);
		if(isSoundOn)
		{
			soundBtnImage.overrideSprite = onSTexture;
			RPlayer.obj.EnableSounds();
		}
		else
		{
			soundBtnImage.overrideSprite = offSTexture;
			RPlayer.obj.DisableSounds();
		}
	}
	
	public void GoHome()
	{
		Loading.Instance.LoadLevel("menu",true);

	}
	
	public void CloseMe()
	{
		
		BackNavController.BackNavigationCheck ();
		Close ();
	}
}
