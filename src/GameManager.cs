using UnityEngine;

/// <summary>
/// Scores of the mission just played: gameplay fills them in and the result screen adds them up.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager _manager;

	public int missionScore;
	public int boostScore;
	public int jumpScore;
	public int totalScore;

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
