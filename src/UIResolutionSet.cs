using UnityEngine;

/// <summary>
/// The layout is made for a 16:9 screen; x positions and scales stretch with a wider screen and
/// shrink with a narrower one.
/// </summary>
public static class UIResolutionSet
{
	const float designAspect = 16f / 9f;

	static float AspectFactor()
	{
		return ((float)Screen.width / Screen.height) / designAspect;
	}

	public static float newPosX(float x)
	{
		return x * AspectFactor();
	}

	public static float newScaleValue(float scale)
	{
		return scale * AspectFactor();
	}
}
