/*
 * 2D forceps. Entering a collider tagged "Teeth" while holding nothing stores its DeseaseType,
 * snaps it to the parent's position, parents it here, closes the hands to -2 and 2 degrees, tells
 * TeethController which tooth to show, and plays a sound. A left-button release then gives the
 * held object a Rigidbody2D, schedules DestroyMe(1.0) and reopens the hands. Any trigger exit
 * clears the target.
 */
using UnityEngine;

public class ToothRemover : MonoBehaviour {
	public DragObjectBase myBase;
    public DeseaseType targetType;
    public GameObject[] hands;
    public float[] objRotations=new float[2];
	// Use this for initialization
	void Start () {
	    if(hands.Length>0)
        {
            // JoinHands and FreeHands use two hands without a length check, so an assigned array
            // needs two.
            objRotations[0]= hands[0].transform.eulerAngles.z;
            objRotations[1] = hands[1].transform.eulerAngles.z;
        }
	}

    void OnTriggerEnter2D(Collider2D cold)
    {
		Debug.Log("--- spray hits.. " +  cold.name);
 
        // The null check keeps a second tooth from being grabbed while one is held.
        if (cold.tag == "Teeth" && targetType==null)
        {
            targetType=cold.GetComponent<DeseaseType>();
            cold.transform.position = transform.parent.position;
            cold.transform.parent = transform;
            JoinHands();
			Debug.Log("--***" + cold.name.Substring(5, cold.name.Length - 5));
            // Parses everything after the name's first five characters; if the rest is "12" this
            // shows tooth 12, and a non-numeric rest makes int.Parse throw.
            TeethController.instance.ShowTooth(int.Parse(cold.name.Substring(5, cold.name.Length - 5)));
            InGameSounds.instance.PlaySound(InGameSounds.toothRemove);
        }
    }

    void OnTriggerExit2D()
    {
        targetType = null;
    }



	public void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
     
        }
		
        if (Input.GetMouseButtonUp(0))
        {
            // The Rigidbody2D check lets each held object be dropped and destroyed only once.
            if (targetType && targetType.gameObject.GetComponent<Rigidbody2D>() == null)
            {
                targetType.gameObject.AddComponent<Rigidbody2D>();
				
                targetType.DestroyMe(1.0f);
                FreeHands();
            }
           
        }
	}

    void JoinHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", -2, "time", 0.5f));
        iTween.RotateTo(hands[1], iTween.Hash("z", 2, "time", 0.5f));
    }
    void FreeHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", objRotations[0], "time", 1));
        iTween.RotateTo(hands[1], iTween.Hash("z", objRotations[1], "time", 1));
    }
}
