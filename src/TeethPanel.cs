/*
 * Singleton panel that hides itself when it wakes and becomes visible again through ShowPanel.
 */
using UnityEngine;

public class TeethPanel : MonoBehaviour
{
	public static TeethPanel instance;
	void Awake()
	{
		instance = this;
        gameObject.SetActive(false);
    }

	public void ShowPanel()
	{
		gameObject.SetActive(true);
	}

	public void ChooseTooth(int i)
	{
	}

}
