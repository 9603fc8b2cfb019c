/*
 * Builds the target panel, with one tile for each nonzero count in WinConditions.targetData. Each
 * tile shows the remaining count and reveals its completion marker once that count reaches zero.
 * CreateGivenTargets must run before UpdateStatus, because UpdateStatus walks the tiles through
 * the slot indexes recorded at creation. The panel slides in on lights-on and snaps off-screen on
 * lights-off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class IngameTarget : MonoBehaviour
{
    public static IngameTarget instance;
    public GameObject myTile;

    List<GameObject> myTiles = new List<GameObject>();
    public Sprite[] imgs;
    List<int> targIndexes = new List<int>();

    Vector3 orgPos;

    public Text[] LcSummaryTexts;
    /// <summary>
    /// Both this array and imgs are indexed by targetData slot, so each needs 12 entries in the
    /// slot order WinConditions counts in.
    /// </summary>
    string[] detialsTxts = {"Fluoride Treatment", "Froth in Mouth", "Teeth Whitening", "Ice Cube Treatment", "Tooth Cleaning",
                            "Cracked Tooth", "Cured Injuries", "Mouth Disinfection", "Advanced Floss Treatment", "Dental Extraction", "Plaque Removal", "Mouth Ulcer Treatment"};

    // Use this for initialization
    void Awake()
    {
        instance = this;
        orgPos = transform.localPosition;
        HideTargPanel();
    }
    private void OnEnable()
    {
        LevelsManager.lightsOnEvent += ShowTargetPanel;
        LevelsManager.lightsOffEvent += HideTargPanel;
    }
    private void OnDisable()
    {
        LevelsManager.lightsOnEvent -= ShowTargetPanel;
        LevelsManager.lightsOffEvent -= HideTargPanel;
    }
    public void CreateGivenTargets()
    {
        int h = 0;
        for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
        {
            if (WinConditions.instance.targetData[i] > 0)
            {
                GameObject tile = GameObject.Instantiate(myTile) as GameObject;
                tile.name = "Tile" + i;
                tile.transform.parent = transform;
                tile.transform.localScale = Vector3.one;
                tile.SetActive(true);
                // Tiles stack 100 units apart along the panel's up vector; the third kept target
                // (h = 2) sits 200 units above the template.
                tile.transform.localPosition = myTile.transform.localPosition + (transform.up) * (h * 100);

                tile.GetComponentInChildren<Text>().text = WinConditions.instance.targetData[i] + "";
                myTiles.Add(tile);
                Debug.Log("val" + h);
                // Summary labels are filled in kept order, so the first label names the first
                // nonzero slot; targets beyond LcSummaryTexts.Length get no label.
                if(h< LcSummaryTexts.Length && LcSummaryTexts[h]!= null)
                LcSummaryTexts[h].text = detialsTxts[i];
                h++;
                targIndexes.Add(i);
                tile.GetComponent<Image>().overrideSprite = imgs[i];
                // The marker stays hidden at zero scale until UpdateStatus sees the count reach
                // zero.
                tile.GetComponentInChildren<RawImage>().transform.localScale = Vector3.zero;
            }
        }

    }
    /// <summary>
    /// Walks all slots alongside targIndexes. With targIndexes {0, 5}, slot 0 updates tile 0 and j
    /// becomes 1, then slot 5 updates tile 1, and j stays on the last tile. At least one tile must
    /// exist, since targIndexes[0] is read.
    /// </summary>
    public void UpdateStatus()
    {
        int j = 0;
        for (int i = 0; i < WinConditions.instance.targetData.Length; i++)
        {
            if (i == targIndexes[j])
            {
                myTiles[j].GetComponentInChildren<Text>().text = WinConditions.instance.targetData[targIndexes[j]] + "";
                if (WinConditions.instance.targetData[targIndexes[j]] <= 0)
                {
                    myTiles[j].GetComponentInChildren<RawImage>().transform.localScale = Vector3.one;
                }
                if (j < (targIndexes.Count - 1))
                {
                    j++;
                }
            }
        }
    }
    void HideTargPanel()
    {
        iTween.Stop(gameObject);
        // Snaps to x = 150, off to the side, with no animation.
        transform.localPosition = new Vector3(150, 0, 0);

    }
    void ShowTargetPanel()
    {
        iTween.Stop(gameObject);
        iTween.MoveTo(gameObject, iTween.Hash("x", -25, "time", 0.5f, "islocal", true));
    }




}
