using UnityEngine;

/// <summary>
/// Plays the game's music through its object's AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager _manager;

	public AudioClip menuPageSound;

	void OnEnable()
	{
		if(_manager == null)
		{
			_manager = this;
		}
	}

	void OnDisable()
	{
		_manager = null;
	}
}
