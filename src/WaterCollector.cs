/*
 * While overlapping a waterInside target, calls WaterCollectFun each step, writes the target's
 * strength into the level water material, and plays the collect sound. The sound stops on trigger
 * exit.
 */
using UnityEngine;

public class WaterCollector : MonoBehaviour {
    ParticleSystem particleSys;
    public DeseaseType targetType;
    public Renderer fillArea;
	// Use this for initialization
	void Start () {
        // Uses the water object of the current level's MyLevel.
        fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
	}

    void OnTriggerStay(Collider cold)
    {
        if (!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType != DeseaseType.ThisType.waterInside) { return; }
         
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.waterInside)
        {
            targetType.WaterCollectFun();
        }
        // Strength scaled to 0..1-style progress: a strength of 40 gives 0.4.
        fillArea.material.SetFloat("_Progress", targetType.myStrength * 0.01f);
        InGameSounds.instance.PlaySound(InGameSounds.waterCollect);
        
    }

    void OnTriggerExit()
    {
        InGameSounds.instance.StopSound();
    }

}
