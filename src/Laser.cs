/*
 * Calls MyFun on an overlapping microObjects target every physics step, and shows the
 * "microObjBlast" effect at the target's position when the overlap starts.
 */
using UnityEngine;

public class Laser : MonoBehaviour {
    public DeseaseType targetType;
	// Use this for initialization
	void Awake () {
	}

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects)
        {
            targetType.MyFun();
        }
    }

    void OnTriggerExit()
    {
       
    }

    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.microObjects)
        {
            EffectsController.instance.ShowEffect("microObjBlast", cold.transform.position);
        }
    }

}
