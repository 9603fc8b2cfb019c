/*
 * Switches the character's Animator between scared (CharState 1) and normal (0) while a tool is
 * held or released. It subscribes to the DragObjectBase events only while enabled, so hidden
 * characters don't react. OnEnable runs before Start, so the null checks cover events that arrive
 * before the Animator is found.
 */
using UnityEngine;

public class InGameChar : MonoBehaviour
{

    Animator myAnim;
    void Start()
    {
        myAnim = GetComponentInChildren<Animator>();
    }

    private void OnEnable()
    {
        DragObjectBase.toolHoldEvent += ScareAnim;
        DragObjectBase.toolReleaseEvent += NormalAnim;
    }
    private void OnDisable()
    {
        DragObjectBase.toolHoldEvent -= ScareAnim;
        DragObjectBase.toolReleaseEvent -= NormalAnim;
    }

    void ScareAnim()
    {
        if(myAnim)
        myAnim.SetInteger("CharState", 1);
    }
    void NormalAnim()
    {
        if(myAnim)
        myAnim.SetInteger("CharState", 0);
    }

}
