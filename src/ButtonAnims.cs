using UnityEngine;

/// <summary>
/// A group of UI elements that slide in and out together.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
	public MoveUIBase[] buttons;

	public void CallAllAnims()
	{
		foreach(MoveUIBase button in buttons)
		{
			button.CallStart();
		}
	}

	public void ReverseAll()
	{
		foreach(MoveUIBase button in buttons)
		{
			button.Reverse();
		}
	}
}
