/*
 * Texture states: passive, dragging, border shown, or invalid position.
 */
using UnityEngine;

public enum UFTTextureState{
	passive,
	onDrag,
	showBorder,
	invalidPosition
}
