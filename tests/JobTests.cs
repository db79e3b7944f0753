/*
 * Drives the example's menu, store, briefing and result screens through the same text commands the
 * program reads, and checks what the scene shows and what PlayerPrefs and the shared static state
 * hold afterwards. Each test builds on SceneTest's fresh launch and advances time with "wait". The
 * last test starts the built program twice as separate processes to show that saved progress
 * carries from one launch to the next.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a job of the menu, the mission pages and the result screens.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void MenuOpeningPlaysMusicAsksForTheAdShowsTotalsAndFlipsTheRateFlagOncePerLaunch()
	{
		// The totals are set before the first wait so the menu texts checked below read 500 and 3.
		// The ad request is checked on both sides of 1.1 seconds: absent at 0.9, present at 1.1.
		Do("StaticVariables.totalGameScore = 500", "StaticVariables.totalGameGold = 3", "wait 0.9");
		Assert.Equal("AudioManager(Clone)", AudioManager._manager.gameObject.name);
		Assert.Equal("MenuMusic", AudioManager._manager.audio.clip.name);
		Assert.True(AudioManager._manager.audio.isPlaying);
		Assert.DoesNotContain("Interstitial ad requested", log.ToString());
		Do("wait 0.2");
		Assert.Contains("Interstitial ad requested", log.ToString());
		Assert.Equal("500", Text("Coins"));
		Assert.Equal("3", Text("Gold"));
		Assert.Equal("true", PlayerPrefs.GetString("Is_RateRand"));
		// Rebuilding without setting Is_GameOpen leaves the rate flag at "true". Setting it first,
		// as the constructor does, makes the next build flip it to "false".
		Engine.Clear();
		Program.Build();
		Do("wait 0.1");
		Assert.Equal("true", PlayerPrefs.GetString("Is_RateRand"));
		MenuManager.Is_GameOpen = true;
		Engine.Clear();
		Program.Build();
		Do("wait 0.1");
		Assert.Equal("false", PlayerPrefs.GetString("Is_RateRand"));
	}

	[Fact]
	public void LightsFadeOutAndBackEveryThreeSeconds()
	{
		// Samples taken three seconds apart, at 2.6, 5.6 and 8.6 seconds, alternate between alpha
		// 0 and 0.25.
		Do("wait 2.6");
		Assert.Equal(0, Picture("Lights").color.a, 3);
		Do("wait 3");
		Assert.Equal(0.25f, Picture("Lights").color.a, 3);
		Do("wait 3");
		Assert.Equal(0, Picture("Lights").color.a, 3);
	}

	[Fact]
	public void CreditsRollRisesByItselfAndByDragLoopsAtTheTopAndStopOnBack()
	{
		// At 0.5 seconds the roll has not started, so it still stands at 0. By 1.1 seconds it has
		// risen on its own.
		Do("wait 0.1", "Menu.OnCreditClick", "wait 0.4");
		Assert.Equal(0, Y("Credits"));
		Do("wait 0.6");
		Showing("CreditsInfo BackButton", "Play InfoButton");
		float risen = Y("Credits");
		Assert.True(risen > 0);
		Do("drag 1", "wait 0.5", "release");
		float dragged = Y("Credits");
		Assert.True(dragged - risen > 0.1f, "the drag moved it by " + (dragged - risen));
		// The roll loops by jumping back down. This waits in 0.1-second steps, for at most 6
		// seconds, until the height drops below its last reading, which shows the loop has
		// happened.
		for(int step = 0; step < 60 && Y("Credits") >= dragged; step++)
		{
			dragged = Y("Credits");
			Do("wait 0.1");
		}
		Assert.InRange(Y("Credits"), 0, 0.05f);
		Do("wait 1", "Menu.OnCreditBackClick", "wait 1");
		Assert.Equal(0, Y("Credits"));
		Showing("Play InfoButton", "CreditsInfo BackButton");
	}

	[Fact]
	public void SettingsAndPlayOpenTheSettingsPanelAndHomeOrBackBringsTheMenuBack()
	{
		Do("wait 0.1", "Menu.OnSettingsClick", "wait 1");
		Showing("Sound Controls BackButton", "Play Settings StoreButton InfoButton");
		Do("Menu.OnSettingsHomeClick", "wait 1");
		Showing("Play Settings StoreButton InfoButton", "Sound Controls BackButton");
		// The play button opens the same settings panel, and OnStoreBack closes it as the home
		// button does.
		Do("Menu.OnPlayClick", "wait 1");
		Showing("Sound Controls BackButton", "Play Settings StoreButton InfoButton");
		Do("Menu.OnStoreBack", "wait 1");
		Showing("Play Settings StoreButton InfoButton", "Sound Controls BackButton");
	}

	[Fact]
	public void StoreOpensWithAListThatDragsBetweenItsEndsAndStopsAnsweringWhenClosed()
	{
		Do("wait 0.1", "Menu.OnStoreClick", "wait 1");
		Showing("NoAds AllCars AllLevels BackButton", "Play InfoButton");
		// Holding the drag for 2 seconds pushes the list to its top end, near 1. Dragging the
		// other way for 3 seconds brings it to its bottom end, near 0.
		Do("drag 3", "wait 2");
		Assert.InRange(Y("StoreList"), 0.9f, 1);
		Do("drag -3", "wait 3");
		Assert.InRange(Y("StoreList"), 0, 0.1f);
		Do("release", "Menu.OnStoreBack", "wait 1");
		Showing("Play InfoButton", "NoAds AllCars AllLevels BackButton");
		// Once the store is closed, a further drag must leave the list exactly where it was.
		float closed = Y("StoreList");
		Do("drag 3", "wait 1");
		Assert.Equal(closed, Y("StoreList"));
	}

	[Fact]
	public void StoreHidesOwnedPurchasesAndCountsEveryFinishedThemeAsAllLevelsUnlocked()
	{
		// Five "1" entries in UnlockedCars count as all cars owned. After 1.1 seconds the store
		// hides that button and writes "unlockedAllCars".
		PlayerPrefs.SetString("NoAds", "true");
		PlayerPrefs.SetString("UnlockedCars", "1_1_1_1_1");
		Do("wait 1.1");
		Assert.False(Program.Find("NoAds").activeSelf);
		Assert.False(Program.Find("AllCars").activeSelf);
		Assert.True(Program.Find("AllLevels").activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("unlockedAllCars"));
		// Four completed levels in each of the three themes count as all levels. Store.After
		// reruns the store's check so it picks up the new counts.
		Do("StaticVariables.theme1CompletedLevels = 4", "StaticVariables.theme2CompletedLevels = 4", "StaticVariables.theme3CompletedLevels = 4", "Store.After");
		Assert.False(Program.Find("AllLevels").activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("UnlockedAllLevels"));
	}

	[Fact]
	public void UnlockAllSavesAndLoadsCarsLevelsAndTotalsAndTheStoreHidesThoseButtons()
	{
		PlayerPrefs.SetInt("TotalGold", 5);
		PlayerPrefs.SetInt("TotalMoney", 700);
		// SetAllValues writes the car string with a trailing underscore and loads TotalMoney and
		// TotalGold into the menu texts. Only NoAds stays on offer.
		Do("wait 0.1", "Menu.SetAllValues", "wait 0.1");
		Assert.Equal("1_1_1_1_1_", PlayerPrefs.GetString("UnlockedCars"));
		Assert.Equal("1_1_1_1_1_", StaticVariables.unlockedCarString);
		Assert.Equal("true", StaticVariables.unlockedAllLevels);
		Assert.Equal("700", Text("Coins"));
		Assert.Equal("5", Text("Gold"));
		Assert.False(Program.Find("AllCars").activeSelf);
		Assert.False(Program.Find("AllLevels").activeSelf);
		Assert.True(Program.Find("NoAds").activeSelf);
	}

	[Fact]
	public void MissionCompleteCountsUpTheTotalAwardsStarsByTheLevelsTargetsAndSavesThem()
	{
		PlayerPrefs.SetInt("SubmitScore", 100);
		Do("StaticVariables.selectedThemeNumber = 3", "StaticVariables.selectedLevelNumber = 2");
		// Total 3000 + 900 + 200 = 4100. After 0.1 seconds the count-up shows 150, and by 3
		// seconds it has reached 4100.
		Do("Game.missionScore = 3000", "Game.boostScore = 900", "Game.jumpScore = 200", "Complete.SetActive true", "Complete.OnStart", "wait 0.1");
		Assert.Equal("150", Text("CompleteTotal"));
		Do("wait 3");
		Assert.Equal("4100", Text("CompleteTotal"));
		Assert.Equal("3000", Text("CompleteReward"));
		Assert.Equal("900", Text("CompleteSpeedBonus"));
		Assert.Equal("200", Text("CompleteJumpBonus"));
		// This score earns two stars for theme 3, level 2, and no gold. The stars are stored at
		// the level's position: index 1 in "0_2_0_0_0_".
		Assert.True(Picture("CompleteStar2").enabled);
		Assert.False(Picture("CompleteStar3").enabled);
		Assert.True(Picture("CompleteHome").enabled);
		Assert.Equal(4100, PlayerPrefs.GetInt("TotalMoney"));
		// SubmitScore adds the total to what was stored: 100 + 4100 = 4200.
		Assert.Equal(4200, PlayerPrefs.GetInt("SubmitScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(2, PlayerPrefs.GetInt("DestroyLevelStars"));
		Assert.Equal("0_2_0_0_0_", PlayerPrefs.GetString("UnlockedTheme3Stars"));
	}

	[Fact]
	public void MissionFailedAddsOnlyTheBonusesToTheMoney()
	{
		PlayerPrefs.SetInt("SubmitScore", 100);
		// Only boost 900 and jump 200 count, giving 1100 with a reward of 0. Money becomes 50 +
		// 1100 = 1150, and SubmitScore keeps 100.
		Do("StaticVariables.totalGameScore = 50", "Game.missionScore = 3000", "Game.boostScore = 900", "Game.jumpScore = 200", "Fail.SetActive true");
		Assert.Equal("1100", Text("FailTotal"));
		Assert.Equal("0", Text("FailReward"));
		Assert.True(Picture("FailHome").enabled);
		Assert.Equal(1150, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(100, PlayerPrefs.GetInt("SubmitScore"));
	}

	[Fact]
	public void BriefingOpensOnTheFirstUnfinishedMissionAndLocksThePagesPastTheFinishedOnes()
	{
		// With two levels completed, the briefing opens on the third mission. The reward is 1000
		// per mission number and the three-star target is 2000 × (mission + 1): 6000, 8000 and
		// 10000 for missions 2, 3 and 4.
		StaticVariables.unlockedStarsTheme1 = new[] { 3, 1, 0, 0, 0 };
		StaticVariables.theme1CompletedLevels = 2;
		Do("wait 1.1");
		Assert.Equal("Mission3", Picture("MissionPicture").texture.name);
		Assert.Equal("Mission Reward 3000", Text("Reward"));
		Assert.Equal("4000", Text("Star2Target"));
		Assert.Equal("8000", Text("Star3Target"));
		Assert.Equal("Stunt objective 3", Text("Objective"));
		Assert.False(Picture("InfoStar1").enabled);
		Do("Info.PrevPage");
		Assert.Equal("6000", Text("Star3Target"));
		Assert.True(Picture("InfoStar1").enabled);
		Assert.False(Picture("InfoStar2").enabled);
		// Mission 4 lies past the first unfinished one, so it shows the lock and no play button.
		Do("Info.NextPage", "Info.NextPage");
		Assert.Equal("10000", Text("Star3Target"));
		Assert.True(Picture("Lock").enabled);
		Assert.False(Picture("InfoPlay").enabled);
		Do("Info.PrevPage", "Info.PrevPage", "Info.PrevPage");
		Assert.Equal("Mission1", Picture("MissionPicture").texture.name);
		Assert.False(Picture("Lock").enabled);
		Assert.True(Picture("InfoPlay").enabled);
		Assert.True(Picture("InfoStar3").enabled);
	}

	[Fact]
	public void ProgressBarsShowAQuarterForEachCompletedMission()
	{
		// Each completed mission adds 50 pixels of a 200-pixel bar: 2 gives 100 and 4 gives 200.
		Do("StaticVariables.theme1CompletedLevels = 2", "StaticVariables.theme3CompletedLevels = 4", "wait 0.1");
		Assert.Equal(100, Picture("Bar1").pixelInset.width);
		Assert.Equal(0, Picture("Bar2").pixelInset.width);
		Assert.Equal(200, Picture("Bar3").pixelInset.width);
	}

	[Fact]
	public void PlayButtonSwapsItsTextureOnceASecond()
	{
		// The texture is glowing at 1.1 seconds and plain again at 2.2 seconds.
		Do("wait 1.1");
		Assert.Equal("PlayGlow", Picture("Play").texture.name);
		Do("wait 1.1");
		Assert.Equal("Play", Picture("Play").texture.name);
	}

	[Fact]
	public void ProgressSavedInOneRunIsLoadedInTheNext()
	{
		// Both runs use this folder as their working directory, so what the first run saves is
		// what the second one loads.
		string folder = Directory.CreateTempSubdirectory().FullName;
		// The 3-second wait lets the count-up finish and save. The second run then shows 1000 +
		// 900 + 200 = 2100 coins, one quarter bar and Mission2 as the first unfinished mission.
		Run(folder, "Game.missionScore = 1000\nGame.boostScore = 900\nGame.jumpScore = 200\nComplete.SetActive true\nComplete.OnStart\nwait 3");
		string output = Run(folder, "wait 1.1\nprint");
		Assert.Contains("Coins (0.00, 0.00, 0.00) text \"2100\"", output);
		Assert.Contains("Bar1 (0.00, 0.00, 0.00) shown Bar1 width 50", output);
		Assert.Contains("MissionPicture (0.00, 0.00, 0.00) shown Mission2", output);
		Directory.Delete(folder, true);
	}

	static string Run(string folder, string commands)
	{
		// The program is started as "dotnet <assembly>", with its command input and printed output
		// redirected.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using(Process example = Process.Start(start))
		{
			example.StandardInput.Write(commands);
			// Closing input marks the end of the commands so the program can finish. Output is
			// read to its end before WaitForExit, so a full output pipe cannot block the child.
			example.StandardInput.Close();
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			return output;
		}
	}
}
