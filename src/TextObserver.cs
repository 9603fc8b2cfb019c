/*
 * Writes the localized string for its key into a TextMesh on each language change.
 */
using UnityEngine;

public class TextObserver : Observer {

	public TextMesh textHolder;


	public override void OnLanguageChanged(string value) {
		textHolder.text = value;
	}
}
