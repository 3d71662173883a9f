using UnityEngine;

// Positions were laid out on a 16:9 screen; x spreads or narrows with the current screen's aspect.
public static class UIResolutionSet
{
	const float designAspect = 16f / 9f;

	public static float newPosX (float x)
	{
		return x * ((float)Screen.width / Screen.height) / designAspect;
	}
}
