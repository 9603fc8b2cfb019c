/*
 * Static access to one full-screen Image that pages enable on Open and disable on Close; its Awake
 * must run before any page opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class Showblackbg : MonoBehaviour {

	public static Showblackbg obj;

	public static GameObject thisobj;
	public static Image thisRend;
	void Awake ()
	{ 
		thisRend=gameObject.GetComponent<Image>();
		obj=this;
		thisobj=gameObject;
		thisRend.enabled = false;

	}

	public static int Depthvalue=-48;
	public static void Showimagenow()

	{
		thisRend.enabled = true;

	}

	public static void Closeimagenow()
	{
		thisRend.enabled = false;
	}


}
