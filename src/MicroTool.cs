/*
 * When its trigger enters a collider named "InnerView", it switches on the level's microscope
 * object and the WinConditions object and shows this level's tools. It then destroys both that
 * collider's object and itself.
 */
using UnityEngine;

public class MicroTool : MonoBehaviour {
    public DeseaseType targetType;
	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerStay(Collider cold)
    {
        
    }

    void OnTriggerExit()
    {
       
    }

    void OnTriggerEnter(Collider cold)
    {
        if (cold.name == "InnerView")
        {
            ShowMicroLevel();
            ToolsManager.instance.ShowTools();
            Destroy(cold.gameObject);
            Destroy(this.gameObject);
        }
    }

    void ShowMicroLevel()
    {
        
        MyLevel.instace.microScopeObj.SetActive(true);
        WinConditions.instance.gameObject.SetActive(true);
    }
}
