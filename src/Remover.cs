/*
 * Grabs removable targets. MyFun runs on an overlapping target each step; at zero strength the
 * target is snapped to the parent's position, parented to this tool, and any hands rotate to z 0.
 * On a left-button release with a finished target, the target gets a Rigidbody, DestroyMe(0.2) is
 * scheduled, and the hands rotate back to their saved angles.
 */
using UnityEngine;

public class Remover : MonoBehaviour {
    public DeseaseType targetType;
    public GameObject[] hands;
    public float[] objRotatins=new float[2];

	// Use this for initialization
	void Start () {
        if (hands.Length > 0)
        {
            // Saves the first two hands' starting z angles; any hands array needs at least two
            // entries.
            objRotatins[0] = hands[0].transform.eulerAngles.z;
            objRotatins[1] = hands[1].transform.eulerAngles.z;
        }
	}

    void OnTriggerStay(Collider cold)
    {
        if (!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType != DeseaseType.ThisType.removable) { return; }
        // While a grabbed target is still a child, other overlaps are ignored, so one target is
        // held at a time.
        if (GetComponentsInChildren<DeseaseType>().Length > 0) { return; }

        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.removable)
        {
            
            targetType.MyFun();
            if (targetType.myStrength <= 0)
            {
                // Snaps the target to the parent's position and moves it under this tool so it
                // follows the drag.
                cold.transform.position = transform.parent.position;
                cold.transform.parent = transform;
                if (hands.Length > 0)
                    JoinHands();
            }
            targetType = cold.GetComponent<DeseaseType>();
        }
    }

	// Update is called once per frame
	void Update () {
        UpdateFun();
	}

    public void UpdateFun()
    {
        if (Input.GetMouseButtonUp(0))
        {
		
            if (targetType && targetType.myType == DeseaseType.ThisType.removable && targetType.myStrength<=0)
            {
                // The Rigidbody check adds physics and schedules destruction only once; the hands
                // are freed on every such release.
                if (targetType.gameObject.GetComponent<Rigidbody>() == null)
                {
                    targetType.gameObject.AddComponent<Rigidbody>();
                    targetType.DestroyMe(0.2f);
                }
                if (hands.Length>0) 
                    FreeHands();
             
            }
        }
    }

    void JoinHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", 0, "time", 0.5f));
        iTween.RotateTo(hands[1], iTween.Hash("z", 0, "time", 0.5f));
    }
    void FreeHands()
    {
        iTween.RotateTo(hands[0], iTween.Hash("z", objRotatins[0], "time", 1));
        iTween.RotateTo(hands[1], iTween.Hash("z", objRotatins[1], "time", 1));
    }
}
