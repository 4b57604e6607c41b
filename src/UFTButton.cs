using UnityEngine;

public delegate void OnButtonClick (UFTButton button);
public delegate void OnButtonHover (UFTButton button);

/// <summary>
/// Three rows of three anchors, top to bottom, each read left to right.
/// </summary>
public enum ScreenPosition{
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}

public enum SCREEN_SIDE_ENUM 
{
	left,right,top,down
}
