using UnityEngine;

/// <summary>
/// Slides one UI element between its hidden and its shown position.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 hiddenPosition;
	public Vector3 shownPosition;
	public iTween.EaseType effectType = iTween.EaseType.easeOutExpo;

	public void CallStart()
	{
		SlideTo(shownPosition);
	}

	public void Reverse()
	{
		SlideTo(hiddenPosition);
	}

	void SlideTo(Vector3 place)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", place.x, "y", place.y, "time", 0.5f, "easeType", effectType));
	}
}
