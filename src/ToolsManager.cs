/*
 * Registers every tool in the static list, then loads the saved lock array under "ToolsStatus",
 * creating it from defaults on first run, and copies each entry into that tool's isLock. ShowTools
 * hides all tools and lines up the current level's required ones in a row. Start calls it except
 * on micro levels, which call it later. UnlockTool sets one saved entry to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolsManager : MonoBehaviour
{
    public GameObject[] allTools;
    public GameObject[] toShow;
    public static ToolsManager instance;
    /// <summary>
    /// Overwritten by ShowTools with the current level's tool indices.
    /// </summary>
    public int[] itemsRequired = new int[] { 0, 1, 2, 3, 4, 5 };

    /// <summary>
    /// Static and shared; Awake clears it so a reload does not keep entries from an earlier scene.
    /// </summary>
    public static List<GameObject> toolsList = new List<GameObject>();

    int[] unlockToolStatus;
    /// <summary>
    /// Default status per tool index, 1 unlocked and 0 locked; the first run copies one entry per
    /// tool, so there must be no more than 15 tools.
    /// </summary>
    int[] initialToolStatus = new int[] { 1, 0, 1, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1, 1, 0 };
    float startX;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Read before any layout, so the first tool's scene x anchors the row.
        startX = allTools[0].transform.localPosition.x;
        toolsList.Clear();
        for (int i = 0; i < allTools.Length; i++)
        {
            toolsList.Add(allTools[i]);
        }
        SetToolsLockStatus();
    }
    void SetToolsLockStatus()
    {
		Debug.Log("SetToolsLockStatus " +  PlayerPrefs.HasKey("ToolsStatus"));
        if (PlayerPrefs.HasKey("ToolsStatus") == false)
        {
            unlockToolStatus = new int[allTools.Length];
            for (int i = 0; i < allTools.Length; i++)
            {
                unlockToolStatus[i] = initialToolStatus[i];
            }
            PlayerPrefsX.SetIntArray("ToolsStatus", unlockToolStatus);
        }
        else
        {
            // The saved array is indexed per tool below, so it needs an entry for each tool.
            unlockToolStatus = PlayerPrefsX.GetIntArray("ToolsStatus");
        }
	
        for (int i = 0; i < allTools.Length; i++)
        {
            allTools[i].GetComponent<DragObjectBase>().isLock = unlockToolStatus[i];
        }
    }

    public void UnlockTool(int Val)
    {
        // Re-read from storage and then updated; with Val 4, entry 4 becomes 1 and tool 4 unlocks
        // at once.
        unlockToolStatus = PlayerPrefsX.GetIntArray("ToolsStatus");
		Debug.Log("UnlockTool " + Val + "--" + unlockToolStatus.Length);
        unlockToolStatus[Val] = 1;
        PlayerPrefsX.SetIntArray("ToolsStatus", unlockToolStatus);
        for (int i = 0; i < allTools.Length; i++)
        {
            allTools[i].GetComponent<DragObjectBase>().isLock = unlockToolStatus[i];
        }
    }

    // Use this for initialization
    void Start()
    {
        if (LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].isMicroLevel == false)
        {
            ShowTools();
        }
    }

    public void ShowTools()
    {
        // Indices into allTools; tools {3, 0} show allTools[3] first and allTools[0] second.
        itemsRequired = LevelsManager.Instance.levelsDat[LevelsManager.currentLevel].tools;
        toShow = new GameObject[itemsRequired.Length];
        for (int i = 0; i < (itemsRequired.Length); i++)
        {
            toShow[i] = allTools[itemsRequired[i]];
        }
        // Hides every tool first, so only the required ones end up visible.
        foreach (GameObject tool in allTools)
        {
            tool.SetActive(false);
        }
        for (int i = 0; i < toShow.Length; i++)
        {
            // Tools line up 1.2 units apart from the first tool's scene x: index 2 sits 2.4 to the
            // right.
            toShow[i].transform.localPosition = new Vector3(startX + 1.2f * i, toShow[i].transform.localPosition.y, toShow[i].transform.localPosition.z);
            toShow[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
