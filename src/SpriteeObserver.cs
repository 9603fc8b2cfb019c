/*
 * On each language change, sets the SpriteRenderer to the sprite at the current language index;
 * sourceSprites needs one entry per language.
 */
using UnityEngine;

public class SpriteeObserver : Observer {

	public SpriteRenderer targetImg;
	public Sprite[]  sourceSprites;
	public override void OnLanguageChanged(string val) {

		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}
}
