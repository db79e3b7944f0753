using UnityEngine;

/// <summary>
/// Game state shared by the scripts, loaded from PlayerPrefs when first used, under the keys the
/// scripts save it.
/// </summary>
public static class StaticVariables
{
	public const string Is_RateDone = "Is_RateDone";
	public const string Is_RateRand = "Is_RateRand";

	public static bool forMobile;
	public static int selectedThemeNumber;
	public static int selectedLevelNumber;

	public static int totalGameGold;
	public static int totalGameScore;
	public static int totalSubmitScore;
	public static string unlockedCarString;
	public static string unlockedAllLevels;
	public static string unlockedAllCars;

	public static int stuntLevelStars;
	public static int getAwayStars;
	public static int destroyLevelStars;

	public static int[] unlockedStarsTheme1;
	public static int[] unlockedStarsTheme2;
	public static int[] unlockedStarsTheme3;

	public static int theme1CompletedLevels;
	public static int theme2CompletedLevels;
	public static int theme3CompletedLevels;

	static StaticVariables()
	{
		Load();
	}

	/// <summary>
	/// The state at launch: what the scripts saved, and the first mission selected.
	/// </summary>
	static void Load()
	{
		// This build runs on a desktop host, so the scripts read the mouse, not touches.
		forMobile = false;
		// Set by the level selection, which is not part of these scripts.
		selectedThemeNumber = 1;
		selectedLevelNumber = 1;

		totalGameGold = PlayerPrefs.GetInt("TotalGold");
		totalGameScore = PlayerPrefs.GetInt("TotalMoney");
		totalSubmitScore = PlayerPrefs.GetInt("SubmitScore");
		unlockedCarString = PlayerPrefs.GetString("UnlockedCars");
		unlockedAllLevels = PlayerPrefs.GetString("UnlockedAllLevels", "false");
		unlockedAllCars = PlayerPrefs.GetString("unlockedAllCars", "false");

		stuntLevelStars = PlayerPrefs.GetInt("StuntLevelStars");
		getAwayStars = PlayerPrefs.GetInt("GetAwayLevelStars");
		destroyLevelStars = PlayerPrefs.GetInt("DestroyLevelStars");

		unlockedStarsTheme1 = LoadStars("UnlockedTheme1Stars");
		unlockedStarsTheme2 = LoadStars("UnlockedTheme2Stars");
		unlockedStarsTheme3 = LoadStars("UnlockedTheme3Stars");

		theme1CompletedLevels = CountCompleted(unlockedStarsTheme1);
		theme2CompletedLevels = CountCompleted(unlockedStarsTheme2);
		theme3CompletedLevels = CountCompleted(unlockedStarsTheme3);
	}

	/// <summary>
	/// Reads a theme's five star counts, saved as "3_1_0_0_0_"; all zero when absent.
	/// </summary>
	static int[] LoadStars(string key)
	{
		string[] saved = PlayerPrefs.GetString(key, "0_0_0_0_0_").Split('_');
		int[] stars = new int[5];
		for(int i = 0; i < 5; i++)
		{
			stars[i] = int.Parse(saved[i]);
		}
		return stars;
	}

	/// <summary>
	/// A mission counts as completed once it has its first star, which completing it always earns.
	/// </summary>
	static int CountCompleted(int[] stars)
	{
		int completed = 0;
		foreach(int earned in stars)
		{
			if(earned >= 1)
			{
				completed++;
			}
		}
		return completed;
	}
}
