/*
 * Runs an endless squash-and-stretch scale tween on its object. The tween restarts from the
 * original scale each time the object is enabled.
 */
using System;
using UnityEngine;

public class JellyScaleLoop : MonoBehaviour
{
		public enum Type
		{
				both,
				x,
				y,
				type4}
		;
		public Type ScaleAxis;
		public bool AutomaticStart;

		private Vector3 orgScale=Vector3.one;
		public float scaleVal=0.1f;
		public float startupDelay=0.5f;
		public float time=1.3f;

		void Awake ()
		{

                        orgScale = gameObject.transform.localScale;



		}

		void OnEnable ()
		{
				// Stopping running tweens and restoring orgScale means loopIt computes its targets
				// from the original scale, not from a half-finished loop.
				iTween.Stop (gameObject);
				transform.localScale = orgScale;
				if (AutomaticStart)
				{
                Debug.Log(" loop scale now ");
               loopIt (1f);
            }

		}

   void  OnDisable ()
    {
       
	}

		public void loopIt (float _delay = 0)
		{


				// For both axes, x shrinks while y grows by scaleVal and then returns. Scale (1,1)
				// with 0.1 swings between (1,1) and (0.9,1.1) over time seconds each way, after
				// startupDelay.
				if (ScaleAxis == Type.both) {
						iTween.ScaleTo (gameObject, iTween.Hash ("x", gameObject.transform.localScale.x - scaleVal, "y", gameObject.transform.localScale.y + scaleVal, "time", time, "delay", startupDelay, "Islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
				} else if (ScaleAxis == Type.x) {

						iTween.ScaleTo (gameObject, iTween.Hash ("x", gameObject.transform.localScale.x - scaleVal, "time", time, "delay", startupDelay, "Islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
				} else if (ScaleAxis == Type.y) {
						iTween.ScaleTo (gameObject, iTween.Hash ("y", gameObject.transform.localScale.y + scaleVal, "time", time, "delay", startupDelay, "Islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

				}
		else if(ScaleAxis == Type.type4)
		{
			// type4 repeats a punch on y instead of a ping-pong.
			iTween.PunchScale(gameObject,iTween.Hash("y",scaleVal,"time",time,"delay",startupDelay,"Islocal",true,"loopType",iTween.LoopType.loop));
		}

		}

   /// <summary>
   /// Reads the current scale again as the base that later OnEnable calls restore.
   /// </summary>
   public void Checkscalevalues()
    {

        orgScale = transform.localScale;
    }
}
