/*
 * Animates the main menu in: the menu moves in from y 2, then the title, play button and images
 * pop up in turn while the brush slides in and rocks.
 */
using UnityEngine;


public class Menu : MonoBehaviour
{
    public GameObject title;
    public GameObject playBtn;
    public GameObject brush;
	public GameObject img1;
	public GameObject img2;
	public GameObject playCirc;
	void Awake()
	{
	    iTween.MoveFrom(gameObject,iTween.Hash("y",2,"time",1,"delay",0.5f));
	}
	void Start()
	{
		// Reports the menu to the ads manager before the intro starts.
		AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
	 	Vector3 temp= title.transform.localScale;
		// The title is set to zero and scaled back to its stored size. The other items use
		// ScaleFrom from zero, staggered from 1.0 to 1.4 s.
		title.transform.localScale=Vector3.zero;

                iTween.ScaleTo(title,iTween.Hash("scale",temp,"time",0.5f,"delay",1,"easeType",iTween.EaseType.easeOutBack));
                iTween.ScaleFrom(playBtn,iTween.Hash("scale",Vector3.zero,"time",0.5f,"delay",1.2f,"easeType",iTween.EaseType.easeOutBack));
			iTween.ScaleFrom(img1,iTween.Hash("scale",Vector3.zero,"time",0.5f,"delay",1.3f,"easeType",iTween.EaseType.easeOutBack));
				iTween.ScaleFrom(img2,iTween.Hash("scale",Vector3.zero,"time",0.5f,"delay",1.4f,"easeType",iTween.EaseType.easeOutBack));
                iTween.MoveFrom(brush,iTween.Hash("z",30,"time",1,"delay",1.5f,"easeType",iTween.EaseType.easeInOutSine));
                iTween.RotateBy(brush,iTween.Hash("z",0.05f,"time",3,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
				Invoke("RotatePlay",2);

	}

	void RotatePlay()
	{

           }
	void Update()
	{

	}



}
