/*
 * Slides a UI page and an optional second popup in and out with iTween, pops its buttons in one
 * after another, and records the page in the back-navigation string. Initialzepage builds the four
 * tween tables from the direction fields and records the rest position and button scales. It must
 * run before Open or Close, because both read those tables and snapshots. Open resets to the
 * snapshot, slides the page in, then staggers the button scale-ins after the slide. Close shrinks
 * the buttons in reverse order, slides the page out and deactivates it once the slide-out time has
 * passed.
 */
using UnityEngine;
using System.Collections;

public class PageAnimationBase : MonoBehaviour {

	public GameObject[] btns;
	public Vector3		 bgPos;
	public Vector3[]	buttonScales;
	public AnimDirection direction;
	public Hashtable hashTab;
	public Hashtable hashTab2;

	// for smaller popups
	public GameObject Poup2;
	public Hashtable hashTabnew1;
	public Hashtable hashTabnew2;
	public AnimDirection direction2;


	public float Xvalnew;
	public float Yvalunew = 10;
	public Vector3 Popup2pos;

	public JellyScaleLoop[] Jellyanim;
	
	public enum AnimDirection
	{
		top,
		bottom,
		left,
		right,
		none
	}
	
	public int YVal = 7;
	public int XVal = 10;
	public float thisDelay;
	
	/// <summary>
	/// Builds hashTab for the slide-in and hashTab2 for the slide-out. For hashTab, top uses y =
	/// YVal, bottom -YVal, left -XVal and right XVal. hashTab2 uses the same y values but x of -10
	/// or 10. With none, no coordinate is added, so only time, delay, isLocal and easing remain.
	/// </summary>
	public void Init()
	{
		hashTab = new Hashtable ();
		if (direction == AnimDirection.top) 
		{
			hashTab.Clear();
			hashTab.Add ("y", YVal);
		}
		
		else if (direction == AnimDirection.bottom)
		{
			hashTab.Clear();
			hashTab.Add ("y", YVal * -1f);
		} 
		
		else if (direction == AnimDirection.left)
		{
			hashTab.Clear();
			hashTab.Add ("x", XVal * -1f);
		} 
		
		else if (direction == AnimDirection.right) 
		{
			hashTab.Clear();
			hashTab.Add ("x", XVal);
		}
		
		else if (direction == AnimDirection.none) 
		{
			hashTab.Clear();
		}
		
		// With isLocal set, iTween.MoveFrom in Open places the page at this local coordinate and
		// animates it back to where it stood, over 0.5 s with an overshooting ease.
		hashTab.Add ("time", 0.5f);
		hashTab.Add ("delay", 0);
		hashTab.Add ("isLocal", true );
		hashTab.Add ("easeType", iTween.EaseType.easeOutBack);
		
		
		hashTab2 = new Hashtable ();
		if (direction == AnimDirection.top) 
		{
			hashTab2.Clear();
			hashTab2.Add ("y", YVal);
		}
		
		else if (direction == AnimDirection.bottom)
		{
			hashTab2.Clear();
			hashTab2.Add ("y", YVal*-1f);
		} 
		
		else if (direction == AnimDirection.left)
		{
			hashTab2.Clear();
			hashTab2.Add ("x", -10);
		} 
		
		else if (direction == AnimDirection.right) 
		{
			hashTab2.Clear();
			hashTab2.Add ("x", 10);
		}
		
		else if (direction == AnimDirection.none) 
		{
			hashTab2.Clear();
		}
		
		// The slide-out runs 0.3 s and eases in; Close adds this time to the delay to schedule
		// DisableIt.
		hashTab2.Add ("time", 0.3f);
		hashTab2.Add ("delay", 0);
		hashTab2.Add ("isLocal", true );
		hashTab2.Add ("easeType", iTween.EaseType.easeInBack);
		
		
	}

	/// <summary>
	/// Builds the same kind of tables for Poup2 from direction2 and Yvalunew. Without Poup2 it
	/// returns at once and leaves hashTabnew1 and hashTabnew2 unset, which Open and Close tolerate
	/// because they only use them when Poup2 is set.
	/// </summary>
	public void Initnew()
	{
		if(Poup2)
		{
			// Saved so ResetPosesAndScales can put the popup back after an interrupted slide.
			Popup2pos=Poup2.transform.localPosition;
		}
		 
		else
		{
			return;
		}
		// ------
		hashTabnew1 = new Hashtable();
		if (direction2 == AnimDirection.top) 
		{
			hashTabnew1.Clear();
			hashTabnew1.Add ("y", Yvalunew);
		}
		
		else if (direction2 == AnimDirection.bottom)
		{
			hashTabnew1.Clear();
			hashTabnew1.Add ("y", Yvalunew*-1);
		} 
		
		else if (direction2 == AnimDirection.left)
		{
			hashTabnew1.Clear();
			hashTabnew1.Add ("x", -10);
		} 
		
		else if (direction2 == AnimDirection.right) 
		{
			hashTabnew1.Clear();
			hashTabnew1.Add ("x", 10);
		}
		
		else if (direction == AnimDirection.none) 
		{
			hashTabnew1.Clear();
		}
		
		hashTabnew1.Add ("time", 0.5f);
		hashTabnew1.Add ("delay", 0);
		hashTabnew1.Add ("isLocal", true );
		hashTabnew1.Add ("easeType", iTween.EaseType.easeInBack);
		
		
		hashTabnew2 = new Hashtable ();
		if (direction2 == AnimDirection.top) 
		{
			hashTabnew2.Clear();
			hashTabnew2.Add ("y", Yvalunew);
		}
		
		else if (direction2 == AnimDirection.bottom)
		{
			hashTabnew2.Clear();
			hashTabnew2.Add ("y", Yvalunew*-1);
		} 
		
		else if (direction2 == AnimDirection.left)
		{
			hashTabnew2.Clear();
			hashTabnew2.Add ("x", -10);
		} 
		
		else if (direction2 == AnimDirection.right) 
		{
			hashTabnew2.Clear();
			hashTabnew2.Add ("x", 10);
		}
		
		else if (direction == AnimDirection.none) 
		{
			hashTabnew2.Clear();
		}
		
		hashTabnew2.Add ("time", 0.3f);
		hashTabnew2.Add ("delay", 0);
		hashTabnew2.Add ("isLocal", true );
		hashTabnew2.Add ("easeType", iTween.EaseType.easeInBack);
		
		
	}
	/// <summary>
	/// Scales the button up from zero after myDelay, then starts its jelly loop 0.9 s after that
	/// delay. The Invoke at the same moment also restarts every JellyScaleLoop gathered by
	/// Getalljellyreferences.
	/// </summary>
	public void Buttonanim(GameObject Buttonobj,float myDelay)
    {
		iTween.ScaleFrom( Buttonobj.gameObject, iTween.Hash( "scale", Vector3.zero, "time", 0.3, "delay", myDelay,"easetype","easeoutback"));
		StartCoroutine(Checkjellyloop(Buttonobj,myDelay+0.9f));
		Invoke("Getalljellybtns",myDelay+0.9f);
	}

	/// <summary>
	/// Waits sec seconds, then starts the loop only if this object carries a JellyScaleLoop.
	/// </summary>
	IEnumerator Checkjellyloop(GameObject obj, float sec)
    {
		      yield return new WaitForSeconds (sec);
		if(obj.GetComponent<JellyScaleLoop>())
		{ 
		obj.GetComponent<JellyScaleLoop>().loopIt (0);
		}
    }
	public void Getalljellyreferences()
	{
		// Collects components only on children active at the time of the call, so it runs while
		// the page is still active.
		Jellyanim=	this.transform.GetComponentsInChildren<JellyScaleLoop> ();
	}
	void Getalljellybtns()
    {
		if(Jellyanim.Length>0)
		{
			for(int i=0;i<Jellyanim.Length;i++)
			{
				Jellyanim[i].loopIt (0);
			}
		}
	}

	
	/// <summary>
	/// Removing the handler before adding it keeps exactly one checkBack subscription however often
	/// the page opens.
	/// </summary>
	public void UpdatePageStatus()
	{
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;
		// Wrapping both sides in underscores matches whole names only. With pageNavigationStr
		// "_Store" and name "Settings", "__Store_" lacks "_Settings_", so the string becomes
		// "_Store_Settings". A page named "Sto" would not match inside "Store".
		if(!("_" + BackNavController.pageNavigationStr + "_").Contains("_" + this.name + "_"))
		{
			BackNavController.pageNavigationStr += "_"+this.name;
            BackNavController.Instance.Checklist(this.gameObject);
			Debug.Log (" add this Name " + this.name);
		}
		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
	}
	
	/// <summary>
	/// Snapshot of the resting local position and each button's scale, taken during Initialzepage
	/// before any tween has moved them.
	/// </summary>
	public void Checkbuttonscalevalues()
	{
		bgPos = this.transform.localPosition;
		if (btns != null && btns.Length > 0)
        {
			// Holds one entry per btns element, so ResetPosesAndScales indexes both arrays with
			// the same i.
			buttonScales = new Vector3[btns.Length];
			for (int i = 0; i< btns.Length; i++)
            {
				buttonScales[i] = btns[i].transform.localScale;
			}
		}
	}

	/// <summary>
	/// Stops running tweens and restores the snapshots, so a page reopened mid-animation starts
	/// from its rest pose.
	/// </summary>
	public void ResetPosesAndScales()
	{

		transform.localPosition = bgPos;
		iTween.Stop(this.gameObject);
		// Cancels a DisableIt scheduled by an earlier Close; otherwise it would deactivate the
		// page that was just reopened.
		CancelInvoke("DisableIt");

		if(Poup2)
		{

			iTween.Stop (Poup2);
			Poup2.transform.localPosition=Popup2pos;
		}
		
		if (btns != null && btns.Length > 0) 
		{
			for (int i = 0; i < btns.Length; i++) 
			{
				btns[i].transform.localScale = buttonScales[i];
				iTween.Stop(btns[i]);
			}
		}
	}
	
	/// <summary>
	/// Called by name from Close's Invoke after the slide-out.
	/// </summary>
	public void DisableIt()
	{
		iTween.Stop(this.gameObject);
		this.gameObject.SetActive (false);


		
		if(Poup2)
		{
			
			iTween.Stop (Poup2.gameObject);
			Poup2.SetActive(false);
		}

	}
	void checkBack()
    {
    }
	/// <summary>
	/// Unsubscribes from the static event so it no longer holds this destroyed page.
	/// </summary>
	void OnDestroy()
	{
		BackNavController.backfunctionEvent -= checkBack;
	}
	/// <summary>
	/// Runs once, while the page is still active, before any Open or Close.
	/// </summary>
	public void Initialzepage()
	{
		Init ();
		Initnew ();
		Getalljellyreferences ();
		Checkbuttonscalevalues ();
	}
	public void Open (bool needStoreBtn = true, bool needSetttingBtn = false)
	{
		ResetPosesAndScales ();
		iTween.MoveFrom(this.gameObject, hashTab );

		

		// slideTime is the delay plus the time from hashTab, 0 + 0.5 = 0.5 s. The buttons
		// therefore start after the slide: the first at 0.5 s, the next at 0.6 s, and so on, 0.1 s
		// apart.
		float slideTime = 0;
		if(hashTab.ContainsKey("delay"))
		{
			slideTime += float.Parse(hashTab["delay"].ToString());
		}

		
		if(hashTab.ContainsKey("time"))
		{
			slideTime += float.Parse(hashTab["time"].ToString());
		}
		Debug.Log(slideTime);
		UpdatePageStatus ();
		// Shows the shared backdrop image; Close hides it again.
		Showblackbg.Showimagenow ();


		if(Poup2)
		{
			Poup2.SetActive(true);
			iTween.MoveFrom(Poup2,hashTabnew1);
		}
		this.thisDelay = 0;

		if (btns != null && btns.Length > 0) {
			for(int i=0;i<btns.Length;i++)
			{
				Buttonanim(btns[i].gameObject, slideTime + thisDelay);
				this.thisDelay += 0.1f;
			}
		}
	}

	
	/// <summary>
	/// Handles buttons from last to first. Each gets a punch at thisDelay and a shrink to zero 0.1
	/// s later, so with three buttons the first in the array starts shrinking at 0.3 s.
	/// </summary>
	public void Close(bool shouldShowAll = true)
	{
		thisDelay = 0;
		for(int i = btns.Length-1; i >= 0; i--)
		{
			iTween.PunchScale (btns[i], iTween.Hash ("x", 0.15, "y", -0.1, "time", 0.2, "delay", thisDelay, "islocal", true, "easetype", iTween.EaseType.easeInBack));
			iTween.ScaleTo(btns[i], iTween.Hash("scale", Vector3.zero, "time", 0.2, "delay", thisDelay + 0.1f, "easetype", iTween.EaseType.easeInBack));
			thisDelay += 0.1f;
		}
		
		
		iTween.MoveTo(this.gameObject, hashTab2);

		
		// timedelay is 0 + 0.3 = 0.3 s, so DisableIt runs as the slide-out ends.
		float timedelay = 0;
		if(hashTab2.ContainsKey("delay"))
		{
			timedelay += float.Parse(hashTab2["delay"].ToString());
		}
		
		
		if(hashTab2.ContainsKey("time"))
		{
			timedelay += float.Parse(hashTab2["time"].ToString());
		}
		
		Invoke("DisableIt", timedelay);

		
		if(Poup2)
		{
			iTween.MoveTo(Poup2,hashTabnew2);
		}

		Showblackbg.Closeimagenow ();
	}

	/// <summary>
	/// The base version only logs; SettingsPage and StorePage override it to call Close.
	/// </summary>
	public virtual void backClose()
	{
		Debug.Log (" now go backClose.. ");
	}
}
