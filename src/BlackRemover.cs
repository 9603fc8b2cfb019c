/*
 * Treats black infections with a spinning tool: while its trigger overlaps a blackInfection
 * DeseaseType, MyFun is called on it every physics step and Update spins the first child. Trigger
 * exit clears the target and effect, stops the spin and sound, and puts the child back at its
 * saved position.
 */
using UnityEngine;

public class BlackRemover : MonoBehaviour
{
    private Vector3 orgPos;
    public DeseaseType targetType;

    private GameObject effect;
    private bool canRotate;
    private float val;

    private bool vibOn;
    public GameObject ChildObject;

    private void Awake()
    {
        orgPos = transform.GetChild(0).localPosition;
        ChildObject = transform.GetChild(0).gameObject;
    }
    void OnTriggerStay(Collider cold)
    {
        
        if(!cold.GetComponent<DeseaseType>() ||  cold.GetComponent<DeseaseType>().myType !=DeseaseType.ThisType.blackInfection)
            return;

        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.blackInfection)
        {
            targetType.MyFun(); canRotate = true;
            // effect stays set until trigger exit, so the effect and its sound start once per
            // contact rather than on every stay step.
            if (effect == null)
            { effect = EffectsController.instance.ShowEffect("black teeth", cold.transform.position);
                InGameSounds.instance.PlaySound(InGameSounds.blackRemove);
            }
            // At strength 10 or less the infection is destroyed, so spinning and sound stop.
            if (targetType.myStrength <= 10) { canRotate = false; InGameSounds.instance.StopSound(); }
        }
        
    }

    void OnTriggerExit()
    {
        targetType = null;
        transform.GetChild(0).localPosition = orgPos;

        canRotate = false; effect = null;
        InGameSounds.instance.StopSound();
    }

    private void OnTriggerEnter(Collider cold)
    {

        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.blackInfection)
        {
        }
    }

    
    private void Update()
    {
        if (canRotate)
        {
            // Turns 20 degrees per frame about the child's local z axis, so the spin speed follows
            // the frame rate.
            ChildObject.transform.Rotate(Vector3.forward * 20);
        }
    }
    
}
