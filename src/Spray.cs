/*
 * Calls MyFun on an overlapping redMouth target every physics step, and takes "bubbles" from the
 * pool at the target when the overlap starts.
 */
using UnityEngine;

public class Spray : MonoBehaviour {
    public DeseaseType targetType;
	// Use this for initialization
	void Start () {
	    
	}
    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.redMouth)
        {
            targetType.MyFun();
        }
    }

    void OnTriggerEnter(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.redMouth)
        {
            PoolingSystem.Instance.InstantiateAPS("bubbles", cold.transform.position, Quaternion.identity);
        }
    }
}
