/*
 * Uses each treatment tool on its ailment on a chosen level, then checks what follows: fading
 * alpha, rigidbodies that fall, grips, tile counters, particle counts and sounds. Ailment looks an
 * object up by name and returns null once it is gone, so Assert.Null marks a finished treatment.
 * Alpha and myStrength show partial progress. Play.Hold with Engine.SetPointer splits press from
 * release where the state in between is checked. Play.Unlock opens locked tools first.
 */
using UnityEngine;
using Xunit;

public class TreatmentTests
{
    /// <summary>
    /// Returns null when no active object has that name, instead of throwing on GetComponent.
    /// </summary>
    static DeseaseType Ailment(string name)
    {
        GameObject go = GameObject.Find(name);
        return go == null ? null : go.GetComponent<DeseaseType>();
    }

    /// <summary>
    /// Reads the alpha of myMet's colour. It throws if the ailment is already gone, so call it only
    /// before removal.
    /// </summary>
    static float Alpha(string name)
    {
        return Ailment(name).myMet.color.a;
    }

    [Fact]
    public void BrushFadesFungusAwayWithBubbles()
    {
        Play.Level(0);
        Commands.Drag("Brush", "fungus1", 1);
        // After one second the fungus is faded but present; two more seconds remove it.
        Assert.True(Alpha("fungus1") < 0.7f);
        Assert.True(Play.Get<ParticleSystem>("bubbles").particleCount > 30);
        Assert.Equal("brush", RPlayer.obj.SOUNDSOURCE.clip.name);
        Commands.Drag("Brush", "fungus1", 2);
        Assert.Null(Ailment("fungus1"));
        Assert.Equal("1", Play.Text("Tile0"));
        Assert.True(GameObject.Find("BlinkAnim").activeSelf);
    }

    [Fact]
    public void ToolOnAnAilmentOfAnotherKindLeavesItUntouched()
    {
        // On level 15 neither fungus2 nor sideInfection responds to Brush; both keep strength 150.
        Play.Level(15);
        Commands.Drag("Brush", "fungus2", 2);
        Commands.Drag("Brush", "sideInfection", 1);
        Assert.Equal(150, Ailment("fungus2").myStrength);
        Assert.Equal(150, Ailment("sideInfection").myStrength);
    }

    [Fact]
    public void CleanerCopyMakesFungusDrop()
    {
        Play.Level(9);
        Play.Unlock("Cleaner");
        // The clone's touch adds a Rigidbody and removes the Collider. The fungus then drops more
        // than 0.5 in half a second and is destroyed within one more.
        Commands.Drag("Cleaner", "fungus2", 2.7f);
        Assert.NotNull(Ailment("fungus2").GetComponent<Rigidbody>());
        Assert.Null(Ailment("fungus2").GetComponent<Collider>());
        float y = Ailment("fungus2").transform.position.y;
        Engine.Run(0.5f);
        Assert.True(Ailment("fungus2").transform.position.y < y - 0.5f);
        Engine.Run(0.5f);
        Assert.Null(Ailment("fungus2"));
    }

    [Fact]
    public void RemoverGripsTheItemAndDropsItOnRelease()
    {
        Play.Level(1);
        Transform hand = Engine.Find("handL").transform;
        // After 3.2 s held over the item, removable is parented to grip and handL's z angle is 0.
        Vector3 to = Play.Hold("Remover", Engine.Find("removable").transform.position);
        Engine.Run(3.2f);
        Assert.Equal("grip", Ailment("removable").transform.parent.name);
        Assert.Equal(0, hand.eulerAngles.z, 1);
        // Release adds a Rigidbody within 0.15 s and removes the item 0.1 s later. One second on,
        // the hand is back at 20 degrees.
        Engine.SetPointer(to, false);
        Engine.Run(0.15f);
        Assert.NotNull(Ailment("removable").GetComponent<Rigidbody>());
        Engine.Run(0.1f);
        Assert.Null(Ailment("removable"));
        Engine.Run(1);
        Assert.Equal(20, hand.eulerAngles.z, 1);
    }

    [Fact]
    public void IceCubeTreatsSideInfectionOnlyAfterTheFirstRelease()
    {
        Play.Level(2);
        Commands.Drag("IceCube", "sideInfection", 1);
        Assert.Equal(150, Ailment("sideInfection").myStrength);
        // The first one-second drag leaves strength at 150. Only this second drag fades the
        // infection below alpha 0.05.
        Commands.Drag("IceCube", "sideInfection", 2.6f);
        Assert.True(Alpha("sideInfection") < 0.05f);
        Engine.Run(1);
        Assert.Null(Ailment("sideInfection"));
    }

    [Fact]
    public void TissuesSoakUpMouthWater()
    {
        Play.Level(10);
        Play.Unlock("Tissues");
        Commands.Drag("Tissues", "mouthWater", 2.6f);
        Engine.Run(1);
        Assert.Null(Ailment("mouthWater"));
        Assert.Equal("1", Play.Text("Tile4"));
    }

    [Fact]
    public void DrillShakesWhileItDrillsToothHoles()
    {
        Play.Level(11);
        Play.Unlock("Drill");
        // Child 0 is the bit. Its scale leaves Vector3.one while drilling and returns one step
        // after release.
        Transform bit = Engine.Find("Drill").transform.GetChild(0);
        Vector3 to = Play.Hold("Drill", Engine.Find("toothHoles").transform.position);
        Engine.Run(1);
        Assert.NotEqual(Vector3.one, bit.localScale);
        Assert.Equal("drill", RPlayer.obj.SOUNDSOURCE.clip.name);
        Engine.Run(1.5f);
        Assert.Null(Ailment("toothHoles"));
        Engine.SetPointer(to, false);
        Engine.Step();
        Assert.Equal(Vector3.one, bit.localScale);
    }

    [Fact]
    public void PasteTubeCoversAnInjuryWithAFadingCopy()
    {
        Play.Level(3);
        // Half a second of paste spawns paste(Clone) below alpha 0.9.
        Commands.Drag("PasteTube", "mouthInjury", 0.5f);
        GameObject paste = GameObject.Find("paste(Clone)");
        Assert.True(paste.GetComponent<SpriteRenderer>().color.a < 0.9f);
        Engine.Run(1.5f);
        Assert.Null(Ailment("mouthInjury"));
        Engine.Run(0.6f);
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // confirms the clone was destroyed.
        Assert.True(paste == null);
    }

    [Fact]
    public void MicroToolOpensTheMicroscopeViewWhereTheLaserBlastsMicroObjects()
    {
        Play.Level(12, 4);
        Assert.False(Engine.Find("Laser").activeSelf);
        Assert.False(Engine.Find("Targets").activeSelf);
        // A 0.2 s drag is enough: InnerView goes, and MicroScopeView, Targets and Laser appear.
        Commands.Drag("MicroTool", "InnerView", 0.2f);
        Assert.True(Engine.Find("MicroScopeView").activeSelf);
        Assert.True(Engine.Find("Targets").activeSelf);
        Assert.Null(GameObject.Find("InnerView"));
        Assert.True(Engine.Find("Laser").activeSelf);
        Play.Unlock("Laser");
        Commands.Drag("Laser", "microObjects", 2.5f);
        Assert.Null(Ailment("microObjects"));
        Assert.True(GameObject.Find("microObjBlast").activeSelf);
    }

    [Fact]
    public void MicroscopeViewPartsMoveAsTheirCodeSays()
    {
        Play.Level(12, 4);
        Commands.Drag("MicroTool", "InnerView", 0.2f);
        Engine.Run(1);
        Vector3 germ = Engine.Find("germ").transform.position;
        Vector3 glow = Engine.Find("glow").transform.position;
        // The scope is held toward world (8, 4, 0), but below it ends at (6, 2, -10.2).
        Vector3 to = Play.Hold("scope", new Vector3(8, 4, 0));
        Engine.Run(1);
        Assert.Equal(new Vector3(6, 2, -10.2f), Engine.Find("scope").transform.position);
        Assert.Equal(2, (Engine.Find("glow").transform.position - glow).magnitude, 2);
        Assert.Equal(glow.z, Engine.Find("glow").transform.position.z, 2);
        // Glow moves 2 units in its own z plane, pointer sits at (-3, 2) and germ shifts 0.33 in
        // x; glow returns after release.
        Assert.Equal(new Vector2(-3, 2), (Vector2)Engine.Find("pointer").transform.position);
        Assert.Equal(0.33f, Engine.Find("germ").transform.position.x - germ.x, 2);
        Engine.SetPointer(to, false);
        Engine.Run(1);
        Assert.True((Engine.Find("glow").transform.position - glow).magnitude < 0.01f);
    }

    [Fact]
    public void Remover2MakesFungusDrop()
    {
        Play.Level(4);
        Commands.Drag("Remover2", "fungus3", 2.6f);
        Assert.NotNull(Ailment("fungus3").GetComponent<Rigidbody>());
        Engine.Run(1);
        Assert.Null(Ailment("fungus3"));
    }

    [Fact]
    public void BlackRemoverSpinsItsBitOverBlackInfection()
    {
        Play.Level(5);
        Transform bit = Engine.Find("BlackRemover").transform.GetChild(0);
        Vector3 to = Play.Hold("BlackRemover", Engine.Find("blackInfection").transform.position);
        Engine.Run(1);
        Assert.NotEqual(0, bit.eulerAngles.z);
        Assert.True(GameObject.Find("black teeth").activeSelf);
        float spin = 0;
        // Steps at most 90 times, saving the bit's angle before each step. If the infection
        // outlasts the loop, the next assert fails.
        for (int i = 0; i < 90 && Ailment("blackInfection") != null; i++)
        {
            spin = bit.eulerAngles.z;
            Engine.Step();
        }
        Assert.Null(Ailment("blackInfection"));
        // The angle saved before the removing step must still hold, so the bit stopped on that
        // step.
        Assert.Equal(spin, bit.eulerAngles.z);
    }

    [Fact]
    public void InjectionPullsTheBubbleOnlyOnANewPress()
    {
        Play.Level(13);
        Play.Unlock("Injection");
        Commands.Drag("Injection", "infectionBubble", 0.5f);
        Engine.Run(1);
        // The drag alone lowers strength from 150 to 80 and leaves the injection at the bubble's
        // x.
        Assert.Equal(80, Ailment("infectionBubble").myStrength);
        Assert.Equal(Engine.Find("infectionBubble").transform.position.x, Engine.Find("Injection").transform.position.x, 1);
        // The tap enables the Animator. The bubble shrinks below 0.8 and is gone in 1.5 s, and the
        // Animator is then off.
        Commands.Tap("Injection");
        Assert.True(Play.Get<Animator>("Injection").enabled);
        Engine.Run(0.5f);
        Assert.True(Ailment("infectionBubble").transform.localScale.x < 0.8f);
        Engine.Run(1);
        Assert.Null(Ailment("infectionBubble"));
        Assert.False(Play.Get<Animator>("Injection").enabled);
        Engine.Run(2);
        // Two seconds later the injection is back at x -6.
        Assert.Equal(-6, Engine.Find("Injection").transform.position.x, 1);
    }

    [Fact]
    public void WaterFillerFillsTheMouthAndWaterCollectorEmptiesIt()
    {
        Play.Level(6);
        Renderer water = Play.Get<Renderer>("water");
        // Two seconds of filling bring _Progress to 1. Collecting takes one second to reach
        // 0.2–0.6, then 2.5 s in all to reach 0.
        Commands.Drag("WaterFiller", "waterInside", 2);
        Assert.Equal(1, water.material.GetFloat("_Progress"), 3);
        Assert.True(Play.Get<ParticleSystem>("stream").particleCount > 100);
        Commands.Drag("WaterCollector", "waterInside", 1);
        Assert.InRange(water.material.GetFloat("_Progress"), 0.2f, 0.6f);
        Commands.Drag("WaterCollector", "waterInside", 1.5f);
        Assert.Equal(0, water.material.GetFloat("_Progress"), 3);
        // waterInside is emptied to strength 0 but not destroyed.
        Assert.Equal(0, Ailment("waterInside").myStrength);
    }

    [Fact]
    public void SprayFadesRedMouthAwayWithBubbles()
    {
        Play.Level(7);
        Commands.Drag("Spray", "redMouth", 1);
        Assert.True(Alpha("redMouth") < 0.7f);
        Assert.True(GameObject.Find("bubbles").activeSelf);
        Commands.Drag("Spray", "redMouth", 2);
        Assert.Null(Ailment("redMouth"));
    }

    [Fact]
    public void ToothRemoverPullsTheBrokenToothAndANewOneRises()
    {
        Play.Level(14);
        Play.Unlock("ToothRemover");
        // After 0.5 s Teeth3 hangs from grip and tooth3 shows at y 0.5.
        Vector3 to = Play.Hold("ToothRemover", Engine.Find("Teeth3").transform.position);
        Engine.Run(0.5f);
        Assert.Equal("grip", Engine.Find("Teeth3").transform.parent.name);
        Assert.True(Engine.Find("tooth3").activeSelf);
        Assert.Equal(0.5f, Engine.Find("tooth3").transform.position.y, 2);
        Engine.SetPointer(to, false);
        Engine.Run(0.5f);
        Assert.True(Engine.Find("Teeth3").transform.position.y < 1.5f);
        // By two seconds after release Teeth3 is destroyed and tooth3 has risen to y 1.5.
        Engine.Run(1.5f);
        Assert.Null(GameObject.Find("Teeth3"));
        Assert.Equal(1.5f, Engine.Find("tooth3").transform.position.y, 2);
    }
}
