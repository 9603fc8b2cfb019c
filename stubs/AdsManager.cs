// Stand-in for the ad service: reports what an ad network would be asked and shows nothing. No
// rewarded video finishes by itself here; only a test's own call to RewardedVideoCompleted does.
using System.Collections.Generic;
using UnityEngine;

public enum RewardType
{
    Unlock
}

public enum ReachedPage
{
    Menu,
    InGame,
    LevelComplete
}

public class AdsManager : MonoBehaviour
{
    [System.Serializable]
    public class Product
    {
        public string id;

        public Product(string id)
        {
            this.id = id;
        }
    }

    static AdsManager _instance;

    public float levelCompleteAdDelay = 1;
    public bool isDiscountOn = true;
    public Product[] productIds = { new Product("noads"), new Product("unlockall") };

    /// <summary>
    /// Every request made of the ad network, in order.
    /// </summary>
    public List<string> requests = new List<string>();
    bool videoShowing;

    public static AdsManager Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = new GameObject("AdsManager").AddComponent<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    void Report(string request)
    {
        requests.Add(request);
        Debug.Log("Ads: " + request);
    }

    public void SetStatus(ReachedPage page, int level = 0)
    {
        Report("reached " + page + " level " + level);
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int level)
    {
        Report("reached " + page + " level " + level + " after " + delay + " s");
    }

    public void ShowMoreGames()
    {
        Report("more games");
    }

    public void ShowRewardedVideo(RewardType type)
    {
        videoShowing = true;
        Report("rewarded video for " + type);
    }

    /// <summary>
    /// What the network reports when a video is watched to the end: the reward goes where the
    /// callers left it, the lamp when MyLevel.num is -1, else the tool numbered MyLevel.num.
    /// </summary>
    public void RewardedVideoCompleted()
    {
        if (!videoShowing)
        {
            return;
        }
        videoShowing = false;
        if (MyLevel.num == -1)
        {
            MyLevel.GOB.SendMessage("UnlockLight");
        }
        else
        {
            ToolsManager.instance.UnlockTool(MyLevel.num);
            MyLevel.GOB.SendMessage("SetLockUnlockTexture");
        }
    }
}
