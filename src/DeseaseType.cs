/*
 * Each disease object on the mouth reacts to repeated treatment calls through MyFun, which picks a
 * handler by myType. Most handlers lower myStrength and fade the material's alpha step by step.
 * When strength runs out, DestroyMe removes the object after a delay and asks WinConditions to
 * recount after the same delay. Start must run before any fading handler, because it caches the
 * material, its color and the starting strength that the fade steps are based on.
 */
using UnityEngine;

public class DeseaseType : MonoBehaviour
{

    public enum ThisType
    {
        fungus1,
        fungus2,
        removable,
        sideInfection,
        waterInside,
        mouthWater,
        toothHoles,
        mouthInjury,
        microObjects,
        innerViewObj,
        fungus3,
        blackInfection,
        brokenTooth,
        infectionBubble,
        redMouth
    }

    public ThisType myType;
    /// <summary>
    /// Float copy of the starting strength, so 1/orgStrength is a float division; with 150, each
    /// fade step removes 1/150 of full alpha.
    /// </summary>
    private float orgStrength;
    public Material myMet;
    public Color metClr;
    /// <summary>
    /// Remaining treatment steps; editable in the Inspector, 150 by default.
    /// </summary>
    public int myStrength = 150;

    GameObject blinkEffect;
    void Start()
    {
        // Renderer.material gives this renderer its own material instance, so fading here leaves
        // other objects using the same material untouched.
        myMet = GetComponentInChildren<Renderer>().material;
        metClr = myMet.color;
        orgStrength = myStrength;
    }

 
    /// <summary>
    /// Called once per treatment tick; innerViewObj and brokenTooth have no branch, so a call does
    /// nothing for them.
    /// </summary>
    public void MyFun()
    {


        // Several kinds share handlers. toothHoles, blackInfection, microObjects and redMouth fade
        // like fungus1, and fungus3 drops like fungus2.
        if (myType == ThisType.fungus1)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.toothHoles)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.blackInfection)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.fungus2)
        {
            fungus2Fun();
        }
        else if (myType == ThisType.fungus3)
        {
            fungus2Fun();
        }
        else if (myType == ThisType.removable)
        {
            RemoveFun();
        }
        else if (myType == ThisType.sideInfection)
        {
            SideInfectionFun();
        }
        else if (myType == ThisType.waterInside)
        {
            WaterFillFun();
        }
        else if (myType == ThisType.mouthWater)
        {
            mouthWaterFun();
        }
        else if (myType == ThisType.mouthInjury)
        {
            mouthInjuryFun();
        }
		else if (myType == ThisType.microObjects)
		{
			fungus1Fun();
		}
        else if(myType == ThisType.infectionBubble)
        {
            infectionBubbleFun();
        }
        else if (myType == ThisType.redMouth)
        {
            fungus1Fun();
        }
    }

    /// <summary>
    /// Destroys at 10, not 0: from 150, the 140th call brings strength to 10 and alpha down by
    /// 140/150, leaving about 0.07 of a starting alpha of 1.
    /// </summary>
    void fungus1Fun()
    {
        myStrength--;
        if (myStrength <= 10)
        {
            DestroyMe(0.0f);
        }
        metClr.a = metClr.a - (1.0f / orgStrength);
        myMet.color = metClr;

    }

    /// <summary>
    /// No fading; at zero the object gets a Rigidbody and loses its collider, so it falls under
    /// gravity during the 1 second before destruction. The Rigidbody check keeps later calls from
    /// adding a second one.
    /// </summary>
    void fungus2Fun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1.0f);
            if(GetComponent<Rigidbody>() == null)
            {
                gameObject.AddComponent<Rigidbody>();
                Collider co = gameObject.GetComponent<Collider>();
                Destroy(co);
            }
        }
    }

    /// <summary>
    /// Only counts down; nothing in this handler destroys the object.
    /// </summary>
    void RemoveFun()
    {
        myStrength--;
    }

    /// <summary>
    /// Same fade as fungus1Fun, but destruction waits for 0 and then takes 1 second, so fading
    /// continues while the delay runs.
    /// </summary>
    void SideInfectionFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1.0f);
        }
        metClr.a = metClr.a - (1.0f / orgStrength);
        myMet.color = metClr;
    }

    void mouthWaterFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1.0f);
        }
        metClr.a = metClr.a - (1.0f / orgStrength);
        myMet.color = metClr;
    }


    /// <summary>
    /// A single call is enough: the fade to alpha 0 takes 1.5 seconds and ends before the 2-second
    /// destruction.
    /// </summary>
    void mouthInjuryFun()
    {
        DestroyMe(2.0f);
        iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time", 1.5f));
    }

    /// <summary>
    /// Counts up instead of down and is capped at 100; WaterCollectFun lowers it with a floor of 0,
    /// and neither destroys the object.
    /// </summary>
    void WaterFillFun()
    {
        myStrength++;
        if (myStrength >= 100)
        {
            myStrength = 100;

        }

    }

    public void WaterCollectFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            myStrength = 0;
        }
    }



    public void infectionBubbleFun()
    {
        myStrength--;
        // Each call shrinks every axis by 0.01 as strength drops.
        transform.localScale -= (Vector3.one * 0.01f);
        if (myStrength <= 0)
        {
            
            DestroyMe(0.0f);
        }
    }

    /// <summary>
    /// Destroys after delay and recounts after the same delay. The blink effect is spawned at most
    /// once per instance.
    /// </summary>
    public void DestroyMe(float delay)
    {
        // The recount runs as a coroutine on WinConditions, so it survives this object's
        // destruction, and its delay matches the removal time.
        WinConditions.instance.StartCoroutine(WinConditions.instance.CalculateLeft(delay));
		Destroy(gameObject, delay);
		if(blinkEffect == null)
		{
			blinkEffect =EffectsController.instance.ShowEffect("BlinkAnim", transform.position);
		}
		// When no RPlayer exists, the removal sound is skipped.
		if (RPlayer.obj)
		{
			RPlayer.obj.PlaySource3Clip(1);
		}

    }

}
