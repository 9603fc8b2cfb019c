/*
 * Makes a scene object draggable with the mouse, and subclasses call UpdateFun every frame to
 * drive it. OnMouseDown starts a drag, unless isLock is 0: then it records the tool and requests a
 * rewarded video instead. While held, the object eases toward the pointer plus the grab offset;
 * once released, it eases back to its Awake position if ShouldReset is set. With ShouldClone set,
 * the held object stays still and spawns a copy of cloneObject, already marked as held, which
 * follows the pointer and destroys itself on release. Press and release also show and hide the
 * detail box and raise the static hold and release events.
 */
using UnityEngine;

public class DragObjectBase : MonoBehaviour
{

    /// <summary>
    /// Position captured in Awake; UpdateFun eases back to it when not held.
    /// </summary>
    Vector3 orgPos;
    public GameObject LockObj;
    /// <summary>
    /// True from mouse down until any left-button release; chooses between following the pointer
    /// and returning home.
    /// </summary>
    bool hits;

    bool ImClone;
    /// <summary>
    /// Marks that the current drag's first frame has run, so the grab offset and any clone are made
    /// once per drag.
    /// </summary>
    bool once;

    /// <summary>
    /// Offset from pointer to object at drag start, so the object keeps its grip point instead of
    /// jumping; object at (2,1) grabbed with the pointer at (1.5,1) gives (0.5,0).
    /// </summary>
    Vector2 initDef;
    public bool ShouldClone;

    public delegate void ToolHolded ();
    /// <summary>
    /// Static, so every subscriber hears holds and releases from all tools.
    /// </summary>
    public static event ToolHolded toolHoldEvent;
	
	public delegate void ToolRelease();
    public static event ToolRelease toolReleaseEvent;

    public bool ShouldReset = true;
    /// <summary>
    /// 0 means locked and nonzero unlocked; ToolsManager writes the saved status into it.
    /// </summary>
    public int isLock = 1;

    public bool ImCloneMovable;
    public GameObject cloneObject;
    public int detailIndex;
    void Awake()
    {
        orgPos = transform.position;
        SetLockUnlockTexture();
    }
    // Use this for initialization
    void Start() { }
    void OnMouseDown()
    {
        if (isLock == 0)
        {
            // Stores the tool's index in the shared list and the object itself on MyLevel, then
            // asks for a video, without starting a drag.
            MyLevel.num = ToolsManager.toolsList.IndexOf(this.gameObject);
            MyLevel.GOB = this.gameObject;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
            return;
        }
        hits = true;
        ShowDetail();
        InGameSounds.instance.PlaySound(InGameSounds.toolSelect);
    }
    void OnMouseUp()
    {
        hits = false;
        HideDetails();
    }
    public virtual void UpdateFun()
    {
        if (hits)
        {
            if (!once)
            {
                initDef = (Vector2)(transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition));
                once = true;
                if (ShouldClone)
                {
                    // The copy gets ShouldClone off so it moves rather than spawning again, hits
                    // on so it is dragged at once without its own mouse down, and ImClone so
                    // release destroys it.
                    GameObject newOB = Instantiate(cloneObject) as GameObject;
                    newOB.GetComponent<DragObjectBase>().ShouldClone = false;
                    newOB.GetComponent<DragObjectBase>().once = false;
                    newOB.GetComponent<DragObjectBase>().hits = true;
                    newOB.GetComponent<DragObjectBase>().ImClone = true;
                    newOB.GetComponent<DragObjectBase>().ImCloneMovable = ImCloneMovable;

                    Vector3 curpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    newOB.transform.position = new Vector3(curpos.x + initDef.x, curpos.y + initDef.y, -9.0f);
                }
            }
			// The object that spawned the copy stays where it is for the whole drag.
			if(ShouldClone)
			{
				return;
			}
            Vector3 curpos1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Lerp factor deltaTime*15 closes about a quarter of the gap per frame at 60 fps; the
            // target sits 0.5 above the pointer offset at z -9.2.
            transform.position = Vector3.Lerp(transform.position, new Vector3(curpos1.x + initDef.x, curpos1.y + initDef.y + 0.5f, -9.2f), Time.deltaTime * 15);
        }
        else
        {
            // Cleared so the next drag captures a fresh offset.
            once = false;
            if (!ShouldReset)
                return;
            // Factor deltaTime*5 closes about a twelfth of the gap per frame at 60 fps.
            transform.position = Vector3.Lerp(transform.position, orgPos, Time.deltaTime * 5);
        }
        // Checked on every frame, held or not, so any left-button release ends the drag.
        if (Input.GetMouseButtonUp(0))
        {
            hits = false;
            if (ImClone)
            {
                // Copies are destroyed after 0.1 s; movable copies first slide 5 units along x
                // (0.5 s, after a 0.2 s delay) and live for 1 s.
                float time = 0.1f;
                if (ImCloneMovable)
                {
                    time = 1.0f;
                    iTween.MoveBy(this.gameObject, iTween.Hash("x", 5, "time", 0.5f, "delay", 0.2f));
                    InGameSounds.instance.PlaySound(InGameSounds.napkin);
                }
                else
                    time = 0.1f;

                Destroy(this.gameObject, time);
            }
        }
    }

    private void ShowDetail()
    {
        DetailBox.instace.ShowDetilOf(detailIndex);
        // Raising an event with no subscribers would throw, hence the null check.
        if (toolHoldEvent != null)
		{
			toolHoldEvent();
		}
    }
	
	
	
	private void HideDetails()
    {
        DetailBox.instace.HideAll();
		 if (toolReleaseEvent != null)
		{
			toolReleaseEvent();
		}
    }

    private void SetLockUnlockTexture()
    {
            Debug.Log("---" + this.name + ToolsManager.toolsList.IndexOf(this.gameObject));
        
            // LockObj is optional; without it only the log runs.
            if (LockObj == null) return;
        if (isLock == 0)
        {
            LockObj.SetActive(true);
        }
        else
        {
            LockObj.SetActive(false);
        }
    }


}
