/*
 * Pulls infection bubbles. Overlapping an infectionBubble target pins the tool, and a left-button
 * press then starts the parent Animator and lets MyFun run each step. At zero strength the pin is
 * lifted, the animation stops and the parent's first sprite is restored.
 */
using UnityEngine;

public class Injection : MonoBehaviour {
    public DeseaseType targetType;
    public Animator myAnimator;

    public Sprite initFrame;
    bool canPull;
    public DragObjectBase myDragBase;
    // Use this for initialization
    void Awake () {
        // The Animator stays off until a pull starts; the starting sprite is kept for the restore.
        myAnimator = gameObject.GetComponentInParent<Animator>();
        myAnimator.enabled = false;
        initFrame = GetComponentInParent<SpriteRenderer>().sprite;
	}

    void OnTriggerStay(Collider cold)
    {
        // Anything else is ignored, so targetType only ever holds an infectionBubble.
        if (!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType != DeseaseType.ThisType.infectionBubble) { return; }
        
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.infectionBubble)
        {
            // Keeps the dragged tool from easing home while over the bubble.
            myDragBase.ShouldReset = false;
            if (canPull)
            {
                targetType.MyFun();
                if (targetType.myStrength <= 0)
                {
                    myDragBase.ShouldReset=true;
                    myAnimator.enabled = false;
                    canPull = false;
                    GetComponentInParent<SpriteRenderer>().sprite=initFrame;
                }
            }
        }
       
    }
    void OnTriggerExit(Collider cold)
    {
        // Leaving drops the target and lets the tool return home again.
        if (targetType)
        {
            targetType = null;
            myDragBase.ShouldReset = true;
        }
    }
   
	void Update () {
        // A press counts only while a target is set.
        if (targetType && Input.GetMouseButtonDown(0))
        {
            canPull = true;
            myAnimator.enabled = true;
        }
	}
}
