using UnityEngine;

public class TestShake : MonoBehaviour {
    public Color clr;
    // Start is called before the first frame update
    void Start()
    {
        // Tweens the colour to clr over 2 seconds, with an elastic overshoot.
        iTween.ColorTo(gameObject, iTween.Hash("color", clr, "time",2, "easeType", iTween.EaseType.easeOutElastic));
    }
}
