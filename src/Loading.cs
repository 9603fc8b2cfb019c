/*
 * Provides a loading screen on demand. Instance finds or creates a Loading object and attaches the
 * Canvas_Loading prefab. LoadLevel shows the canvas and starts an async scene load. When a level
 * has loaded, the canvas is hidden and ShowAds is scheduled 1 second later. loadingCanvas is
 * static and is only created through Instance, so Instance must be used before LoadLevel.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    public static Loading _instance;
    /// <summary>
    /// Reuses a scene instance, or builds a persistent one; either gets the Canvas_Loading prefab
    /// from Resources when it has none.
    /// </summary>
    public static Loading Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<Loading>();
            }
            if (!_instance)
            {
                _instance = new GameObject().AddComponent<Loading>();
                _instance.gameObject.AddComponent<DontDestroy>();

            }
            if (!loadingCanvas)
            {
                loadingCanvas = (GameObject)Instantiate(Resources.Load("Canvas_Loading"));
                loadingCanvas.transform.parent = _instance.transform;
            }

            return _instance;
        }
    }

    static GameObject loadingCanvas;

    public void LoadLevel(string str, bool needHelp = true)
    {

        loadingCanvas.SetActive(true);
        Application.LoadLevelAsync(str);

    }

    void OnLevelWasLoaded()
    {
       Debug.Log("adada");
        loadingCanvas.SetActive(false);
        // Cancelling first leaves only one pending ShowAds after repeated loads.
        CancelInvoke("ShowAds");
        Invoke("ShowAds", 1);
       
    }

    void ShowAds()
    {
    }

}
