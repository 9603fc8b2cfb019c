/*
 * While overlapping a waterInside target, calls MyFun each step, emits particles, plays the water
 * sound, and sets the level water material's progress from the target's strength. Start and
 * trigger exit stop both the particles and the sound.
 */
using UnityEngine;

public class WaterFiller : MonoBehaviour {
    ParticleSystem particleSys;
    public DeseaseType targetType;
    public Renderer fillArea;
    public GameObject effect;
	// Use this for initialization
	void Start () {
        fillArea = LevelsManager.Instance.levels[LevelsManager.currentLevel].GetComponent<MyLevel>().waterObj.GetComponent<Renderer>();
	    if(effect)
        {
            // particleSys is set only when an effect is assigned; Show and Hide check effect
            // before using it.
            particleSys = effect.GetComponent<ParticleSystem>();
        }
        // Starts with no particles or sound.
        HideEffect();
	}

    void OnTriggerStay(Collider cold)
    {
        if (!cold.GetComponent<DeseaseType>() || cold.GetComponent<DeseaseType>().myType != DeseaseType.ThisType.waterInside) { return; }
        targetType = cold.GetComponent<DeseaseType>();
        if (targetType && targetType.myType == DeseaseType.ThisType.waterInside)
        {
            targetType.MyFun();
        }
        ShowEffect();
        // Same scaling as the collector: a strength of 75 gives 0.75.
        fillArea.material.SetFloat("_Progress", targetType.myStrength*0.01f );

    }

    void OnTriggerExit()
    {
        HideEffect();
    }

    void ShowEffect()
    {
        if (effect)
        {
            // Emits two particles per stay step, so the stream follows the physics rate.
            particleSys.Emit(2);
        }
        InGameSounds.instance.PlaySound(InGameSounds.water);
    }

    void HideEffect()
    {
        if (effect) {
            particleSys.Stop();
        }
        InGameSounds.instance.StopSound();
    }
}
