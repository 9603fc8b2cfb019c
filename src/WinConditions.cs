/*
 * Tracks level progress by collecting the DeseaseType children and counting them into 12 target
 * slots for IngameTarget. It builds the tiles at start and refreshes them after each removal.
 * DestroyMe calls CalculateLeft, which waits, recounts the children and opens the level-complete
 * screen once at most one remains. On micro levels this object is disabled after setup.
 */
using UnityEngine;
using System.Collections;

public class WinConditions : MonoBehaviour
{

    /// <summary>
    /// Slot order follows targetsValidation; waterInside, innerViewObj and redMouth are never
    /// counted.
    /// </summary>
    public int[] targetData = new int[12];

    public DeseaseType[] allThings;

    public static WinConditions instance;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        allThings = transform.GetComponentsInChildren<DeseaseType>();
        targetsValidation(true);

		if(LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel)
		{

			gameObject.SetActive(false);

		}
    }

    void targetsValidation(bool isInit = false)
    {
        // A fresh array makes every recount start from zero instead of adding to earlier counts.
        targetData = new int[12];
        foreach (DeseaseType des in allThings)
        {
            if (des.myType == DeseaseType.ThisType.fungus1)
            {
                targetData[0]++;
            }
            if (des.myType == DeseaseType.ThisType.fungus2)
            {
                targetData[1]++;
            }
            if (des.myType == DeseaseType.ThisType.removable)
            {
                targetData[2]++;
            }
            if (des.myType == DeseaseType.ThisType.sideInfection)
            {
                targetData[3]++;
            }
            if (des.myType == DeseaseType.ThisType.mouthWater)
            {
                targetData[4]++;
            }

            if (des.myType == DeseaseType.ThisType.toothHoles)
            {
                targetData[5]++;
            }
            if (des.myType == DeseaseType.ThisType.mouthInjury)
            {
                targetData[6]++;
            }
            if (des.myType == DeseaseType.ThisType.microObjects)
            {
                targetData[7]++;
            }
            if (des.myType == DeseaseType.ThisType.fungus3)
            {
                targetData[8]++;
            }
            if (des.myType == DeseaseType.ThisType.brokenTooth)
            {
                targetData[9]++;
            }
            if (des.myType == DeseaseType.ThisType.blackInfection)
            {
                targetData[10]++;
            }
            if (des.myType == DeseaseType.ThisType.infectionBubble)
            {
                targetData[11]++;
            }
        }
        if (isInit)
        IngameTarget.instance.CreateGivenTargets();
        else
            IngameTarget.instance.UpdateStatus();
    }

    public IEnumerator CalculateLeft(float delay)
    {

        yield return new WaitForSeconds(delay);
        // Re-reading the children after the delay drops destroyed objects; by default, inactive
        // children are also skipped.
        allThings = transform.GetComponentsInChildren<DeseaseType>();
        targetsValidation(false);
        // Each recount starts its own check, so several removals close together can each reach the
        // completion path.
        StartCoroutine(LCcheck());
    }

    IEnumerator LCcheck()
    {
        // Completes with one child or none left; with two left, nothing happens.
        if(allThings.Length<=1)
        {
			// The integer Random.Range excludes 5, so clip 2, 3 or 4 plays.
			RPlayer.obj.PlaySource3Clip(Random.Range(2,5));
			yield return new WaitForSeconds(2);
            LevelComplete.instance.gameObject.SetActive(true);
        }
    }

}
