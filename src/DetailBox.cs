/*
 * Shows one sprite from textures in a single image, hiding it first. Awake registers the static
 * instace and starts the image hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailBox : MonoBehaviour
{
	public Image img;
	public Sprite[] textures;

    public static DetailBox instace;
    private void Awake()
    {
        instace = this;
        HideAll();
    }

	public void ShowDetilOf(int i)
	{
		HideAll();

		img.gameObject.SetActive(true);

		// i must be a valid index into textures.
		img.sprite = textures[i];
	}

	public void HideAll()
	{
		img.gameObject.SetActive(false);

    }


}
