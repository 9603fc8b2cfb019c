/*
 * Draggable tool that calls MyFun on an overlapping mouthWater target each physics step. It does
 * so only after a left-button release sets allowNow, which then stays set.
 */
using UnityEngine;

public class Tissues : DragObjectBase {
    public DeseaseType targetType;
     bool allowNow;
    // Use this for initialization
    void Start()
    {
    
    }


    
    void OnTriggerStay(Collider cold)
    {
        if (allowNow == false) { return; }

        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.mouthWater)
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
