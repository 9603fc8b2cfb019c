/*
 * Gives a sprite button a press-and-release bounce and, when it is clicked, runs an action chosen
 * by the GameObject's name.
 */
using UnityEngine;


public class ClicksController : MonoBehaviour
{
	Vector3 orgScale=Vector3.zero;
	void Awake()
	{
		orgScale=transform.localScale;
	}

	/// <summary>
	/// Stopping tweens and restoring orgScale first keeps repeated presses from compounding. From
	/// scale 1 the target is always 0.9, not 0.81 on a second press mid-tween.
	/// </summary>
	void OnMouseDown()
	{
		iTween.Stop(gameObject);
		transform.localScale=orgScale;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",gameObject.transform.localScale*0.9f,"time",0.3f,"easeType",iTween.EaseType.easeOutBack,"onComplete","onCompleteTween","oncompletetarget",gameObject));

	
	}
	void onCompleteTween()
	{
		iTween.PunchScale(gameObject,iTween.Hash("x",0.25,"y",0.25,"time",0.5f,"easetype","easeoutback"));



	}
	void OnMouseUp()
	{

		iTween.ScaleTo(gameObject,iTween.Hash("scale",orgScale,"time",0.3f,"easeType",iTween.EaseType.easeInOutBack));
	}

	void OnMouseUpAsButton()
	{
        


        // Each name is tested on its own. play_LS loads InGame only when the selected level's
        // status is 1, meaning unlocked.
        if(name=="play"){Loading.Instance.LoadLevel("LevelSelection",false);
        }
		if(name=="next"){LevelSelection.Instance.NextLevel();}
		if(name=="previous"){ LevelSelection.Instance.PrevLevel();}
        if(name=="play_LS"&&LevelSelection.unlockLvlStatus[LevelSelection.SelectedLevel]==1){Loading.Instance.LoadLevel("InGame",false);}
        if(name=="PlayNow"){Loading.Instance.LoadLevel("InGame",false);}
        
        if(name=="baby"){
        }
        if(name=="cooking"){
		}
        if(name=="makeup"){
		}
        if(name=="princess"){
		}

        if(name=="play more"){AdsManager.Instance.ShowMoreGames();}

        // The click sound plays only when an RPlayer object exists.
        if(RPlayer.obj){RPlayer.obj.PlaySource6Clip(0,0);}

		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject,iTween.Hash("scale",orgScale,"time",0.3f,"easeType",iTween.EaseType.easeInOutBack));
	}

}
