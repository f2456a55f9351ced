using UnityEngine;

public static class CameraUtil
{
	public static float PercentOfOrthoSize(float percent)
	{
		return Camera.main.orthographicSize * percent;
	}

	/// <summary>
	/// Puts the object percent of the ortho size above the bottom edge of the main camera's view.
	/// </summary>
	public static void AlignToBottom(GameObject gameObject, float percent)
	{
		gameObject.SetY(Camera.main.GetY() - Camera.main.orthographicSize + PercentOfOrthoSize(percent));
	}
}
