/*
 * One second after the store is enabled, hides the buttons for purchases already owned: no ads,
 * all levels and all cars.
 */
using UnityEngine;

public class StoreButtonsEnabling : MonoBehaviour
{	
	public GameObject noaddsBtn;
	public GameObject unlockallCarsBtn;
	public GameObject unlockallLevels;
	void OnEnable()
	{
		Invoke("After" , 1);
	}
	
	public void After()
	{
		if(PlayerPrefs.GetString("NoAds") == "true")
		{			
			noaddsBtn.SetActive(false);
		}
		// Completing all 4 levels of every theme also counts as owning all levels, and that flag
		// is saved.
		if(StaticVariables.unlockedAllLevels == "true" || (StaticVariables.theme1CompletedLevels == 4 && StaticVariables.theme2CompletedLevels == 4 && StaticVariables.theme3CompletedLevels == 4))
		{			
			StaticVariables.unlockedAllLevels = "true";
			PlayerPrefs.SetString("UnlockedAllLevels","true");
			unlockallLevels.SetActive(false);
		}
		// Accepts the car string with or without the trailing underscore.
		if(PlayerPrefs.GetString("UnlockedCars") == "1_1_1_1_1_" || PlayerPrefs.GetString("UnlockedCars") == "1_1_1_1_1")
		{
			StaticVariables.unlockedAllCars = "true";
			PlayerPrefs.SetString("unlockedAllCars","true");
			unlockallCarsBtn.SetActive(false);
		}
	}
	
	void Update () {
	
	}
}
