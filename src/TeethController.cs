using UnityEngine;

public class TeethController : MonoBehaviour
{

    public SpriteRenderer[] allTeeth;

    public static TeethController instance;

    int[] teethToHide;
    void Awake()
    {
        instance = this;
    }

	void Start () {

        // The teethToHide values index this child order.
        allTeeth = gameObject.GetComponentsInChildren<SpriteRenderer>();

        teethToHide = LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].teethToHide;
        HideTeeth();
    }
    public void HideTeeth()
    {
        for(int i=0; i<teethToHide.Length; i++)
        {
            allTeeth[teethToHide[i]].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// toothIndex must index allTeeth. The tooth rises from 1 unit below and fades in over 1s after
    /// a 1s delay, and the blink effect appears at once.
    /// </summary>
    public void ShowTooth(int toothIndex)
    {

        for (int i = 0; i < teethToHide.Length; i++)
        {
            allTeeth[toothIndex].gameObject.SetActive(true);
        }
        iTween.MoveFrom(allTeeth[toothIndex].gameObject, iTween.Hash("y", allTeeth[toothIndex].transform.position.y - 1.0f, "time", 1, "delay", 1));
        iTween.FadeFrom(allTeeth[toothIndex].gameObject, iTween.Hash("a", 0, "time", 1, "delay", 1));

        EffectsController.instance.ShowEffect("BlinkAnim", allTeeth[toothIndex].gameObject.transform.position);
    }
}
