/*
 * Brushes fungus1 infections: entering the trigger creates one bubbles effect, each stay step
 * calls MyFun on the target and emits a bubble at its position with the brush sound, and exit
 * stops the particles and sound.
 */
using UnityEngine;

public class Brush : MonoBehaviour
{
    public DeseaseType targetType;
    private GameObject bubEffect;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerStay(Collider cold)
    {
        targetType = cold.GetComponent<DeseaseType>();
        // Only fungus1 is brushed. MyFun runs on every stay step while overlapping.
        if (targetType  && targetType.myType == DeseaseType.ThisType.fungus1)
        {
            targetType.MyFun();
            ShowEffect(cold.transform.position);
        }
    }

    void OnTriggerExit()
    {
        HideEffect();
    }

    private void OnTriggerEnter(Collider cold)
    {

        targetType = cold.GetComponent<DeseaseType>();
        // The bubEffect check means the effect object is created once and reused on later
        // contacts, since HideEffect only stops it.
        if (targetType && targetType.myType == DeseaseType.ThisType.fungus1 && bubEffect == null)
        { 
            bubEffect = EffectsController.instance.ShowEffect("bubbles", cold.transform.position);
        }
    }

    void ShowEffect(Vector3 pos)
    {
        if (bubEffect)
        {
            bubEffect.transform.position = pos;
        }
        // One particle per call, so the bubble density follows how many stay steps the brush
        // overlaps.
        bubEffect.GetComponent<ParticleSystem>().Emit(1);

        InGameSounds.instance.PlaySound(InGameSounds.brush);
    }
    void HideEffect()
    {
        if (bubEffect)
        {
            bubEffect.GetComponent<ParticleSystem>().Stop();
        }

        InGameSounds.instance.StopSound();
    }
}
