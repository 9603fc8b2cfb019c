using UnityEngine;

public class Cleaner : MonoBehaviour
{
    public DeseaseType targetType;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        // Only fungus2 targets are affected. MyFun runs on every stay step while overlapping.
        if (targetType  && targetType.myType == DeseaseType.ThisType.fungus2)
        {
            targetType.MyFun();
        }
    }
}
