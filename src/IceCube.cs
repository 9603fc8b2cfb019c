/*
 * Draggable tool that calls MyFun on an overlapping sideInfection target each physics step. It
 * does so only once allowNow has been set by a left-button release.
 */
using UnityEngine;

public class IceCube : DragObjectBase {
    public DeseaseType targetType;
    bool allowNow;
    // Use this for initialization
    void Start()
    {
       
    }



    void OnTriggerStay(Collider cold)
    {
        // allowNow is never cleared, so after the first release overlaps always count.
        if (allowNow == false) { return; }

        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.sideInfection)
        {
            targetType.MyFun();
            if (targetType.myStrength <= 0)
            {
            }
        }
    }

	// Update is called once per frame
	void Update () {
        UpdateFun();
	}

    public override void UpdateFun()
    {
        base.UpdateFun();
        if (Input.GetMouseButtonUp(0))
        {
            allowNow = true;
        }
    }
}
