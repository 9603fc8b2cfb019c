/*
 * Calls MyFun on an overlapping fungus3 target every physics step.
 */
using UnityEngine;

public class Remover2 : MonoBehaviour
{
    public DeseaseType targetType;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.fungus3)
        {
            targetType.MyFun();
        }
    }
}
