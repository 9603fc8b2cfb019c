/*
 * Records each child's local scale and position. Show puts them back and animates the children in
 * according to their names, and Hide stops the tweens and restores the recorded values.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour
{
	public Transform[] objs;
	Vector3[] scales;
	Vector3[] poses;
	void Awake ()
	{
        objs=new Transform[transform.childCount];
		poses=new Vector3[transform.childCount];
		scales=new Vector3[objs.Length];
		for(int i=0;i<transform.childCount;i++)
		{
		 objs[i]=transform.GetChild(i);
		 scales[i]=objs[i].localScale;
		 poses[i]=objs[i].localPosition;
		}
	}
	
	public void Show()
	{
	    float j=0;
		for(int i=0;i<objs.Length;i++)
		{
			objs[i].localScale=scales[i];
			objs[i].localPosition=poses[i];

           // Objects tagged noMove are reset but not animated.
           if(objs[i].tag=="noMove")continue;

		    if(objs[i].name.Contains("tree")||objs[i].name.Contains("House"))
		    {
		    // iTween's From tweens start at the given value and end at the current one. Trees and
		    // houses therefore grow from zero height, each starting 0.1 s after the previous one.
		    iTween.ScaleFrom(objs[i].gameObject,iTween.Hash("y",0,"time",0.5f,"islocal",true,"delay",0.5f+j,"easeType",iTween.EaseType.easeOutBack));
			j+=0.1f;
            }

             else
             if(objs[i].name.Contains("ambulence")||objs[i].name.Contains("shadow"))
            {            
              // Ambulance and shadow objects rise from local y -5 to their recorded position over
              // 1 s.
              iTween.MoveFrom(objs[i].gameObject,iTween.Hash("y",-5,"time",1,"islocal",true, "easeType",iTween.EaseType.easeOutBack));
            }
             else
           if(objs[i].name.Contains("ground"))
            {            
              iTween.MoveFrom(objs[i].gameObject,iTween.Hash("y",-5,"time",1,"islocal",true, "easeType",iTween.EaseType.easeOutBack));
            }

            else
            {            
               // Everything else moves in from local y 10 after a 1 s delay.
               iTween.MoveFrom(objs[i].gameObject,iTween.Hash("y",10,"time",1,"delay",1,"islocal",true));
            }
        }
    }

	public void Hide()
	{
		for(int i=0;i<objs.Length;i++)
		{
			iTween.Stop(objs[i].gameObject);
			objs[i].localScale=scales[i];
			objs[i].localPosition=poses[i];
		}
	}
}
