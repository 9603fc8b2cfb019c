/*
 * Press feedback for an object with a collider. Pressing shrinks it to 0.9 and then punches it;
 * releasing returns it to the scale saved when it was enabled.
 */
using UnityEngine;

public class mouseDownEffect : MonoBehaviour {

	public static Color clr;
	Color Initialcolor;
	Vector3 orgScale = Vector3.one;
	void Start () {
	
	}
	
	void OnEnable()
	{
		clr.r=255;
		clr.g=255;
		clr.b=255;
		// Resets the child sprite to white and records the scale that OnMouseUp returns to.
		gameObject.GetComponentInChildren<SpriteRenderer>().color=Color.white;
		orgScale = gameObject.transform.localScale;
	}

	void ClickHandler () {
	}
	void OnMouseDown(){
		// Stops any running tween so the press scale does not fight a release animation.
		CancelInvoke ("ClickHandler");
		iTween.Stop (this.gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f,"y",0.9, "time", 0.3f, "easeType", iTween.EaseType.easeOutBack, "onComplete", "onCompleteTween",
		                                                "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// iTween calls this on this object when the press shrink completes.
	/// </summary>
	void onCompleteTween ()
	{
		iTween.PunchScale (gameObject, iTween.Hash ("x", 0.25, "y", 0.25, "time", 0.5f, "easetype", "easeoutback"));
	}
	/// <summary>
	/// Returns to the scale taken at enable. ClickHandler runs 0.15 s later unless a new press
	/// cancels it first.
	/// </summary>
	void OnMouseUp(){
		iTween.Stop (this.gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("x", orgScale.x,"y",orgScale.y, "time", 0.3f, "easeType", iTween.EaseType.easeInOutBack));
		 
		Invoke ("ClickHandler", 0.15f);
 	}
}
