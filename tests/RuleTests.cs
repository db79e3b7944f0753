/*
 * Checks the single rules the menu and result screens rest on: the order in which back closes
 * panels, star and gold handling on a replayed level, the count-up's final value, the pager's ends
 * and the clamping of completed-level counts. Each test starts from SceneTest's fresh launch and
 * drives the scene with the program's commands.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, one test a rule.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void BackButtonClosesCreditsFirstThenTheStoreThenSettings()
	{
		// With credits open, back closes the credits first and stops the roll flag.
		Do("wait 0.1", "Menu.OnCreditClick", "wait 1", "Menu.OnStoreBack", "wait 1");
		Assert.False(SwipeForCredits.moveCredits);
		Showing("Play InfoButton", "CreditsInfo BackButton");
		// With settings and then the store open, the first back closes only the store and the
		// second closes settings.
		Do("Menu.OnSettingsClick", "Menu.OnStoreClick", "wait 1", "Menu.OnStoreBack", "wait 1");
		Showing("Sound BackButton", "NoAds Play InfoButton");
		Do("Menu.OnStoreBack", "wait 1");
		Showing("Play InfoButton", "Sound BackButton");
	}

	[Fact]
	public void ReplayedLevelRaisesNoStarTwiceYetThreeStarsGiveGoldAgain()
	{
		// Level 1 already holds three stars. Earning three again keeps the count at 3 and the
		// saved string unchanged, yet still raises gold from 1 to 2.
		StaticVariables.unlockedStarsTheme1[0] = 3;
		StaticVariables.stuntLevelStars = 3;
		StaticVariables.totalGameGold = 1;
		Do("Game.missionScore = 4000", "Complete.SetActive true", "Complete.OnStart");
		Assert.True(Picture("CompleteStar3").enabled);
		Assert.Equal(3, StaticVariables.stuntLevelStars);
		Assert.Equal("3_0_0_0_0_", PlayerPrefs.GetString("UnlockedTheme1Stars"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGold"));
	}

	[Fact]
	public void CountUpEndsOnTheExactTotal()
	{
		// The count-up must stop on the exact total, 1230, rather than short of it or past it.
		Do("Game.missionScore = 1230", "Complete.SetActive true", "Complete.OnStart", "wait 2");
		Assert.Equal("1230", Text("CompleteTotal"));
	}

	[Fact]
	public void PagerStopsAtTheFirstAndFifthPage()
	{
		// Unlocking all levels removes the lock. Six presses each way go past both ends, so the
		// pager must stop at missions 5 and 1.
		Do("StaticVariables.unlockedAllLevels = true", "wait 1.1");
		for(int page = 0; page < 6; page++)
		{
			Do("Info.NextPage");
		}
		Assert.Equal("Mission5", Picture("MissionPicture").texture.name);
		Assert.Equal("Mission Reward 5000", Text("Reward"));
		Assert.False(Picture("Lock").enabled);
		for(int page = 0; page < 6; page++)
		{
			Do("Info.PrevPage");
		}
		Assert.Equal("Mission1", Picture("MissionPicture").texture.name);
		Assert.Equal("Mission Reward 1000", Text("Reward"));
	}

	[Fact]
	public void BarsClampTheCompletedCountToFourAndWriteItBack()
	{
		// A count of 5 draws the full 200-pixel bar and is written back as 4.
		Do("StaticVariables.theme2CompletedLevels = 5", "wait 0.1");
		Assert.Equal(200, Picture("Bar2").pixelInset.width);
		Assert.Equal(4, StaticVariables.theme2CompletedLevels);
	}
}
