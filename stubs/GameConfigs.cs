// Stand-in for the game's ad layer: no ad network is called and nothing is bought.
using UnityEngine;

/// <summary>
/// The ad handle the menu asks for an interstitial ad; here the request is only logged.
/// </summary>
public class GameConfigs : MonoBehaviour
{
	public static GameConfigs mee;

	void OnEnable()
	{
		mee = this;
	}

	public void ShowAd()
	{
		Debug.Log("Interstitial ad requested");
	}
}
