using UnityEngine;

public delegate void OnButtonClick (UFTButton button);
public delegate void OnButtonHover (UFTButton button);

/// <summary>
/// A click on the button's collider goes to the one static handler, when one is set.
/// </summary>
public class UFTButton : MonoBehaviour {
	
	public static OnButtonClick onButtonClick;
	
	void OnMouseDown(){
		if(onButtonClick != null){
			onButtonClick(this);
		}
	}
}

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
