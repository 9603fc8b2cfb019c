/*
 * Holds a level's scene objects and handles clicks on the light stand. Each press raycasts up to
 * 100 units; a hit on the collider named light_stand toggles the level light through
 * LevelsManager.ActivateLight and tints the stand white or grey. If the light lock is active, it
 * requests a rewarded video instead. UnlockLight saves the unlock and refreshes the lock display.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLevel : MonoBehaviour
{

    public GameObject light;
    public GameObject stand;
    public GameObject waterObj;
    public GameObject microScopeObj;

    public static MyLevel instace;
    public static GameObject GOB;

    public void Awake()
    {
        instace = this;
        // Every level starts with its light off until the stand is clicked.
        if (light)
        {
            light.SetActive(false);
        }

    }

    void Update()
    {


        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100))
            {

                if (hit.collider.name == "light_stand")
                {

                    if (!LevelsManager.Instance.lightLock.activeSelf)
                    {

                        // The direction comes from the light's current state, which keeps the
                        // toggle and the tint in step.
                        if (!light.activeSelf)
                        {
                            LevelsManager.Instance.ActivateLight(true);
                            stand.GetComponent<SpriteRenderer>().color = Color.white;
                        }
                        else
                        {
                            LevelsManager.Instance.ActivateLight(false);
                            stand.GetComponent<SpriteRenderer>().color = Color.grey;
                        }

                        InGameSounds.instance.PlaySound(InGameSounds.lightSwitch, 0);
                    }
                    else
                    {
                        num = -1;
                        GOB = gameObject;
                        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    }

                }
            }
        }
    }

    void UnlockLight()
    {
        // checkLightLock reads 1 as unlocked and hides lightLock, so later clicks toggle the
        // light.
        PlayerPrefs.SetInt("lightLock", 1);
        LevelsManager.Instance.checkLightLock();
    }

    public static int num = -1;

}
