/*
 * On entering a mouthInjury target, it calls MyFun once and spawns a copy of cloneRef there. The
 * copy fades to transparent over 2 s and is destroyed at 2.5 s.
 */
using UnityEngine;

public class PasteTube : MonoBehaviour {
    public DeseaseType targetType;
    public GameObject cloneRef;
    GameObject cloneObject;


    void OnTriggerExit()
    {
       
    }


    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        // A destroyed copy compares equal to null, so another can only appear 2.5 s after the last
        // one.
        if (targetType && targetType.myType == DeseaseType.ThisType.mouthInjury && cloneObject == null)
        {
            targetType.MyFun();
            cloneObject = Instantiate(cloneRef, targetType.transform.position, Quaternion.identity) as GameObject;
            iTween.FadeTo(cloneObject, iTween.Hash("a", 0, "time", 2));
            Destroy(cloneObject, 2.5f);
        }
    }
}
