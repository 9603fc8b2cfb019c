/*
 * Singleton wrapper around RPlayer's sound source, with fixed clip numbers for game actions.
 * PlaySound drops a request while the source is already playing, so sounds through it neither
 * overlap nor queue. StopSound acts only when sound is not muted. Start reports the in-game page
 * to the ads manager.
 */
using UnityEngine;

public class InGameSounds : MonoBehaviour
{

	public static InGameSounds instance;

	/// <summary>
	/// These numbers are passed as val to RPlayer.PlayClip.
	/// </summary>
	public static int lightSwitch =1;
 	public static int	napkin =2;
 	public static int	drill = 3;
	public static int water = 4;
	public static int waterCollect = 5;
	public static int toolSelect = 6;
	public static int	toothHole = 7;
	public static int toothRemove = 8;
	public static int	blackRemove = 9;
	public static int	brush = 10;
    public static int Star = 11;

    private void Awake()
	{
		instance = this;
	}

	public void PlaySound(int val,ulong delay = 0)
	{
		if (!RPlayer.obj.SOUNDSOURCE.isPlaying)
		{
				RPlayer.obj.PlayClip(val, delay);
		}
	}

	public static int cleanteeth;

	public void StopSound()
	{
		if(!RPlayer.ismutesound)
		{
			if (RPlayer.obj.SOUNDSOURCE.isPlaying)
			{
				RPlayer.obj.SOUNDSOURCE.Stop();
			}
		}
	}

	void Start () {
        AdsManager.Instance.SetStatus(ReachedPage.InGame);
    }
	
}
