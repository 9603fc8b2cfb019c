/*
 * Shakes the tool's first child and plays the drill sound while its trigger overlaps a toothHoles
 * target that still has strength, calling MyFun on that target each physics step. Shaking stops
 * when the strength reaches zero, on trigger exit, or on any left-button release.
 */
using UnityEngine;

public class Drill : MonoBehaviour {
    Vector3 orgPos;
    public DeseaseType targetType;
    float val;
    bool vibOn;
    public GameObject objToVibrate;
	// Use this for initialization
	void Awake () 
    {
        // The first child is the part that shakes; its local position is saved so exit can restore
        // it.
        objToVibrate = transform.GetChild(0).gameObject;
        orgPos = objToVibrate.transform.localPosition;
	}

    void OnTriggerStay(Collider cold)
    {
        // Overwritten by whichever collider is reported; a collider with no DeseaseType yields
        // null and is skipped.
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles)
        {
            targetType.MyFun();
            if (targetType.myStrength > 0)
            {
                // Runs on every stay step, so a new shake and sound request are issued each time.
                VibrateTool();
            }
            else
            {
                StopVibrating();
            }
        }
    }

    void OnTriggerExit()
    {
        transform.GetChild(0).localPosition = orgPos;
        StopVibrating();
    }

    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.toothHoles)
        {

        }
    }

    void VibrateTool()
    {
        iTween.ShakeScale(objToVibrate, iTween.Hash("x", 0.1f, "time", 0.2f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear, "islocal", true));
        InGameSounds.instance.PlaySound(InGameSounds.drill);
    }

    void StopVibrating()
    {
        iTween.Stop(objToVibrate);
        // Stopping mid-shake can leave the child scaled, so the scale is reset to one.
        objToVibrate.transform.localScale = Vector3.one;
        InGameSounds.instance.StopSound();
    }
    void Update()
    {
        // A release anywhere stops the shake, even while still overlapping.
        if (Input.GetMouseButtonUp(0))
        {
            StopVibrating();
        }
    }
}
