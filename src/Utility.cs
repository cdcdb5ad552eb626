using UnityEngine;

public static class Utility
{
	/// <summary>
	/// True in the frame in which the player taps inside the collider while it is enabled.
	/// </summary>
	public static bool isClicked_2D(Collider2D collider)
	{
		return Input.GetMouseButtonDown (0) && collider.enabled
			&& collider.OverlapPoint (Camera.main.ScreenToWorldPoint (Input.mousePosition));
	}
}
