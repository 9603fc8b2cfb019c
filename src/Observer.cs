/*
 * Base for localized components. Each one registers in LanguageHandler.observers while enabled
 * and, unless a scene is loading, applies its key's text at once.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour {

	public string key;
	
	private void OnEnable () 
	{
		LanguageHandler.observers.Add (this);
		if (!LanguageHandler.isSceneLoading) {
			OnLanguageChanged (LanguageHandler.GetCurrentLanguageText(key));
		
		}
	}

	private void OnDisable () 
	{
		LanguageHandler.observers.Remove (this);
	}

	public abstract void OnLanguageChanged(string value);

}
