using UnityEngine;

public class TeethController : MonoBehaviour
{

    public SpriteRenderer[] allTeeth;

    public static TeethController instance;

    int[] vals;
    void Awake()
    {
        instance = this;
    }

	void Start () {

        // The teethToHide values index this child order.
        allTeeth = gameObject.GetComponentsInChildren<SpriteRenderer>();

        vals = LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].teethToHide;
        HideTeeth();
    }
    public void HideTeeth()
    {
        for(int i=0; i<vals.Length; i++)
        {
            allTeeth[vals[i]].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// val must index allTeeth. The tooth rises from 1 unit below and fades in over 1s after a 1s
    /// delay, and the blink effect appears at once.
    /// </summary>
    public void ShowTooth(int val)
    {

        for (int i = 0; i < vals.Length; i++)
        {
            allTeeth[val].gameObject.SetActive(true);
        }
        iTween.MoveFrom(allTeeth[val].gameObject, iTween.Hash("y", allTeeth[val].transform.position.y - 1.0f, "time", 1, "delay", 1));
        iTween.FadeFrom(allTeeth[val].gameObject, iTween.Hash("a", 0, "time", 1, "delay", 1));

        EffectsController.instance.ShowEffect("BlinkAnim", allTeeth[val].gameObject.transform.position);
    }
}
