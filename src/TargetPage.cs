/*
 * Loads the "InGame" scene through Loading one second after Start.
 */
using UnityEngine;

public class TargetPage : MonoBehaviour {

    

    void Start ()
    {           
        Invoke("OpenGame", 1);
    }

    void OpenGame()
    {       
        Loading.Instance.LoadLevel("InGame", false);
    }

    void Update ()
    {
	
	}
}
