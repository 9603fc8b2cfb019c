/*
 * On Start, remaps the object's x position through UIResolutionSet and can also rescale it.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour {

	public bool ShouldScale;
	
	public bool scalexy;
	void Awake()
	{
	}
	
	void Start () 
	{
		transform.position=new Vector3(UIResolutionSet.newPosX(transform.position.x),transform.position.y,transform.position.z);
		
		
		// ShouldScale takes precedence and rescales x only. scalexy applies only when ShouldScale
		// is false, and then rescales both x and y.
		if(ShouldScale)
		{
			Vector3 tempvect=new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x),transform.localScale.y,transform.localScale.z);
			transform.localScale =tempvect;
		}
		
		else if(scalexy==true)
		{
			
			Vector3 tempvect=new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x),
			                             UIResolutionSet.newScaleValue(transform.localScale.y),
			                             transform.localScale.z);
			transform.localScale =tempvect;
		}
	}
	
	void Update () 
	{
		
	}
}
