/*
 * Central audio player reached through the static obj: Awake registers it, turns the saved music
 * and sound settings into the shared static mute flags, and can start background music. The enable
 * and disable methods flip those flags together with the enabled and mute state of the sources,
 * and every play method checks its flag first, so muted audio is skipped rather than queued. Each
 * clip array belongs to one source and is picked by index.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;


public class RPlayer : MonoBehaviour {
	/// <summary>
	/// Both flags are static and shared by all callers; they start from the saved settings in Awake
	/// and are changed by the enable and disable methods below.
	/// </summary>
	public static bool             ismutemusic = false;
	public static bool             ismutesound = false;
	
	public static RPlayer          obj;
	
	public AudioSource             MUSICSOURCE;     
	public AudioSource             SOUNDSOURCE;
	/// <summary>
	/// Sources 3 to 6 are optional: the enable and disable methods null-check them, unlike
	/// SOUNDSOURCE and MUSICSOURCE.
	/// </summary>
	public AudioSource             SOURCE3;
	public AudioSource             SOURCE4;
	public AudioSource             SOURCE5;
	public AudioSource             SOURCE6;

	public AudioClip               bg_music_clip;
	public AudioClip[]             soundclips      = new AudioClip[]{};
	public AudioClip[]             source3clips     = new AudioClip[]{};
	public AudioClip[]             source4clips     = new AudioClip[]{};
	public AudioClip[]             source5clips     = new AudioClip[]{};
	public AudioClip[]             source6clips     = new AudioClip[]{};
	public bool                    PlayMusicDefault = true;
	public bool                    PlayMusicLoop    = true;

	void  Awake () {
	    obj = this;
		SETTINGUTILS.GetSaved_MusicStatus();
	    // The saved value means on, so the mute flag is its negation.
	    ismutemusic = !SETTINGUTILS.music;
		SETTINGUTILS.GetSaved_SoundStatus();
		ismutesound = !SETTINGUTILS.sound;
		
		// PlayBgM still checks ismutemusic, so a saved music-off setting keeps the player silent
		// here.
		if(PlayMusicDefault ){
		  PlayBgM(PlayMusicLoop);
		}
	}

     
	 public void EnableSounds() {
		ismutesound = false;
         SOUNDSOURCE.enabled = true;
		if(SOURCE3){
            SOURCE3.enabled = true;
        }

        if (SOURCE4)
        {
            SOURCE4.enabled = true;
        }
        if (SOURCE5)
        {
            SOURCE5.enabled = true;
        }

        if (SOURCE6)
        {
            SOURCE6.enabled = true;
        }
        SOUNDSOURCE.mute = false;
		
		if(SOURCE3){
             SOURCE3.mute = false;
		}

        if (SOURCE4)
        {
            SOURCE4.mute = false;
        }
        if (SOURCE5)
        {
            SOURCE5.mute = false;
        }

        if (SOURCE6)
        {
            SOURCE6.mute = false;
        }
    }



    public void DisableSounds() {
        ismutesound = true;
        SOUNDSOURCE.enabled = false;
		if(SOURCE3){
            SOURCE3.enabled = false;
        }

        if (SOURCE4)
        {
            SOURCE4.enabled = false;
        }
        if (SOURCE5)
        {
            SOURCE5.enabled = false;
        }
        if (SOURCE6)
        {
            SOURCE6.enabled = false;
        }

        SOUNDSOURCE.mute = true;
		
		if(SOURCE3){
            SOURCE3.mute = true;
        }

        if (SOURCE4)
        {
            SOURCE4.mute = true;
        }
        if (SOURCE5)
        {
            SOURCE5.mute = true;
        }

        if (SOURCE6)
        {
            SOURCE6.mute = true;
        }
    }


    public void EnableMusic() {
        MUSICSOURCE.enabled = true;
        MUSICSOURCE.mute    = false;
		ismutemusic = false;
	    // Restarts the background music, looping, from the start, since DisableMusic disabled the
	    // source.
	    PlayBgM(true);
    }
    
    public void DisableMusic() {
	    ismutemusic = true;
        MUSICSOURCE.enabled = false;
	    MUSICSOURCE.mute = true;
    }    
	

	public void PlayBgM(bool sloop) {
		if(!ismutemusic){
          MUSICSOURCE.clip	= bg_music_clip;
		  MUSICSOURCE.loop = sloop;
          MUSICSOURCE.GetComponent<AudioSource>().Play();
		}
	}

	public void StopBgM() {
		if(!ismutemusic){MUSICSOURCE.Stop();}
	}


	public void PlayClip(int clipindex,ulong delay) {
		if(clipindex >= soundclips.Length) return;
		if(!ismutesound){
            SOUNDSOURCE.clip = soundclips[clipindex];

            // Unity treats delay as a count of samples at 44100 Hz, so a delay of 44100 holds the
            // clip back about one second.
            SOUNDSOURCE.Play(delay);
		}
	}
	
	public void PlaySource3Clip(int clipindex,ulong delay = 0,string Empty = " no char sound") {
		if(clipindex >= source3clips.Length) return;
		if(!ismutesound){
              SOURCE3.clip = source3clips[clipindex];
              SOURCE3.Play(delay);
		}  
	}

    public void PlaySource4Clip(int clipindex, ulong delay)
    {
        if (clipindex >= source4clips.Length) return;
        // A clip already playing on SOURCE4 is not interrupted; the new request is dropped.
        if (!ismutesound && !SOURCE4.isPlaying)
        {
            SOURCE4.clip = source4clips[clipindex];

            SOURCE4.Play(delay);
        }
    }

    public void PlaySource5Clip(int clipindex, ulong delay)
    {
        // An index equal to the length passes this check but fails the next one, so any index from
        // the length up plays nothing.
        if (clipindex > source5clips.Length) return; 
        if (!ismutesound && clipindex< source5clips.Length)
        {
            SOURCE5.clip = source5clips[clipindex];

            SOURCE5.Play(delay);
        }
    }

    public void PlaySource6Clip(int clipindex, ulong delay)
    {
        if (clipindex > source6clips.Length) return;
        if (!ismutesound && clipindex < source6clips.Length)
        {
            SOURCE6.clip = source6clips[clipindex];

            SOURCE6.Play(delay);
        }
    }
}
