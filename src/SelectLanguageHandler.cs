/*
 * Keeps the dropdown in step with the language: Awake preselects the current index, and
 * SelectLanguage sends the chosen caption text to LanguageHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler : MonoBehaviour {

	public Dropdown dropDownListMultiLanguage;

	void Awake () {
		dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex;
	}
	public void SelectLanguage()
	{
		LanguageHandler.Instance.SetLanguageIndex (dropDownListMultiLanguage.captionText.text);
		
	}
}
