/*
 * Sets up the current level when the scene loads. It shows only that level's object, picks one
 * random character and fills the intro popup, which slides away after a delay. Levels with a light
 * start dark; the others hide the light stand and raise lightsOnEvent after the same delay so the
 * tools appear. ActivateLight toggles the black patch, the level light and the lights events that
 * IngameTarget listens to. checkLightLock mirrors the saved light unlock. InitCharacter must run
 * before the intro text, which uses CharIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsManager : MonoBehaviour
{

    [System.Serializable]
    public class LevelData
    {
        public bool hasLight;
        public bool isMicroLevel;
        public int[] tools;
        public int[] teethToHide;
    }

    public LevelData[] levelsDat;
    public GameObject[] levels;
    /// <summary>
    /// Static, so it keeps its value across scene loads; it indexes levelsDat, levels and
    /// lvlTextIndexes, so each must be long enough for it.
    /// </summary>
    public static int currentLevel = 18;
    public static LevelsManager Instance;
    public GameObject blackPatch;
    public GameObject targetPop;
    public Text targetPageTxt;


    public GameObject ingameCanvas;

    string[] targTxtStart = {"Food court:The junk food that ", "Pizza: ",
                            "Foot Ball: Hurry! Max ", "Ice Cream: Beth ", "Burger: Your next client is Veronica. ", "Resturent: Sadie ",
                            "School: Ed "};
    string[] Names = {"Max","Ed","Molly", "Veronica", "Sadie"};
    string[] targTxtEnd = {" ate have caused some teeth and tounge problems. Please help restore her pearly whites.", " had lot of pizza pie. Some of her teeth look decayed. This case is going to be a challenge.",
                            " fell and cracked his teeth. Your treatment is utmost necessary.", " loves icecreams. But one too many have caused her toothache. Diagnose and treat this lovely girl.", " She is suffering from tooth problems since long time. Only you can help her.",
                            " choked on a fishbone and it is stuck in her throat. Please check her and retrieve the object.", " had a bad fall and damaged some of his teeth. Please help him doctor."};
    /// <summary>
    /// Maps each level to an intro story; the 28 entries cycle 0–6, so level 18 uses story 4.
    /// </summary>
    int[] lvlTextIndexes = {0,1,2,3,4,5,6, 0,1,2,3,4,5,6,
                             0,1,2,3,4,5,6, 0,1,2,3,4,5,6};


    int CharIndex;

    int _delay = 3;

    public delegate void lightsOn();
    public static event lightsOn lightsOnEvent;
    public delegate void lightsOff();
    public static event lightsOff lightsOffEvent;

    public GameObject lightIndication;

    public GameObject lightLock;

    public GameObject charsObject;
    public InGameChar[] allChars;

    private void Awake()
    {
        Instance = this;

        blackPatch.SetActive(false);

        InitCharacter();
        ShowLevel(currentLevel);

        Debug.Log("Rate" + Application.targetFrameRate);

		ingameCanvas.SetActive(true);

        // The text is start + character name + end; Names has 5 entries, so CharIndex must stay
        // below 5.
        targetPageTxt.text = targTxtStart[lvlTextIndexes[currentLevel]] + Names[CharIndex]+ targTxtEnd[lvlTextIndexes[currentLevel]];
        targetPop.SetActive(true);

		// After _delay (3 s), the popup and its text slide up over 0.5 s; both are destroyed at 4
		// s, after the move ends.
		iTween.MoveBy(targetPop, iTween.Hash("y", 20.0f, "time", 0.5f, "delay", _delay));
		iTween.MoveBy(targetPageTxt.gameObject, iTween.Hash("y", 200.0f, "time", 0.5f, "delay", _delay));
		Destroy(targetPop, _delay + 1.0f);
		Destroy(targetPageTxt, _delay + 1.0f);
    }

    void Start()
    {
        // Levels with a light start dark, since ActivateLight(false) fires lightsOffEvent; tools
        // then wait until the player turns the light on.
        if (levelsDat[currentLevel].hasLight)
        {
            ActivateLight(false);
        }
        else
        {
            levels[currentLevel].GetComponent<MyLevel>().light.transform.parent.gameObject.SetActive(false);
            lightIndication.SetActive(false);
                Invoke("showIngameTools", _delay);
        }

        checkLightLock();
    }
    /// <summary>
    /// Called through Invoke by name, so renaming it breaks the delayed call.
    /// </summary>
    void showIngameTools()
    {
        if (lightsOnEvent != null)
            lightsOnEvent();
    }

    public void checkLightLock()
    {
        // The default 0 means locked; MyLevel.UnlockLight stores 1.
        if (PlayerPrefs.GetInt("lightLock", 0) == 0)
        {
            lightLock.SetActive(true);
        }
        else
        {
            lightLock.SetActive(false);
        }
    }
    void ShowLevel(int lvNo)
    {

        foreach(GameObject level in levels)
        {
            level.SetActive(false);
        }
        levels[lvNo].SetActive(true);
    }
    public void ActivateLight(bool need)
    {
        if (!need)
        {
            blackPatch.SetActive(true);
            levels[currentLevel].GetComponent<MyLevel>().light.SetActive(false);
            if (lightsOffEvent != null)
                lightsOffEvent();
        }
        else
        {
            blackPatch.SetActive(false);
            levels[currentLevel].GetComponent<MyLevel>().light.SetActive(true);
            if (lightsOnEvent != null)
                lightsOnEvent();
            lightIndication.SetActive(false);
        }
    }

    void GetAllChars()
    {

        Debug.Log("--" + charsObject.GetComponentsInChildren<InGameChar>().Length);
        allChars = charsObject.GetComponentsInChildren<InGameChar>();
    }

    void InitCharacter()
    {
        
        GetAllChars();
        foreach (InGameChar character in allChars)
        {
            character.gameObject.SetActive(false);
        }
        // The integer Random.Range excludes its maximum, so any index from 0 to Length − 1 can be
        // chosen.
        CharIndex = Random.Range(0, allChars.Length);

        allChars[CharIndex].gameObject.SetActive(true);
    }
}
