/*
 * Fills the end-of-mission screen and saves what the mission earned. OnEnable blanks every label
 * and hides the home button. A failed mission runs OnStart at once, while a completed one waits
 * for an outside call to the public OnStart. OnStart totals the scores, adds them to the saved
 * money, awards stars through CheckStar and SetStar, and ends by writing the theme's star record
 * with SetString.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteandFail : MonoBehaviour {
	
	public GUIText total;
	public GUIText missionRewards;
	public GUIText speedBonus;
	public GUIText jumpBonus;
	
	public GUIText totalShadow;
	public GUIText missionRewardsShadow;
	public GUIText speedBonusShadow;
	public GUIText jumpBonusShadow;
	
	
	
	public GUITexture[] stars;
	
	/// <summary>
	/// Chooses the result: true gives the full reward with stars, and false gives the failure
	/// screen.
	/// </summary>
	public bool missionComplete;
	
	public GUITexture failTitle;
	public GUITexture homeButton;
	
	void OnEnable()
	{
		total.text = string.Empty;
		totalShadow.text = string.Empty;
		
		speedBonus.text = string.Empty;
		jumpBonus.text = string.Empty;
		
		missionRewards.text = string.Empty;
		
		missionRewardsShadow.text = string.Empty;
		speedBonusShadow.text = string.Empty;
		jumpBonusShadow.text = string.Empty;
		
		totalShadow.fontSize = total.fontSize;
		
		
		homeButton.enabled = false;
		if(missionComplete == false)
		{
			OnStart();
		}
		
	}
	
	public void  OnStart() 
	{
		// Star targets grow with the level: level 0 needs 1000 and 2000, and level 2 needs 3000
		// and 6000.
		float star2 = (StaticVariables.selectedLevelNumber +1) * 1000;
		float star3 = star2 * 2;	
		
		// Without a GameManager nothing is filled in and the home button stays hidden.
		if(GameManager._manager != null)
		{
			if(missionComplete == true)
			{
				
				
				// Finishing the mission counts as the first star, so CheckStar(0) runs before any
				// score test.
				CheckStar(0);
				
				GameManager._manager.totalScore = GameManager._manager.missionScore + GameManager._manager.boostScore + GameManager._manager.jumpScore;
				StartCoroutine("SetTextTotal", GameManager._manager.totalScore);
				
				
				
				missionRewards.text = GameManager._manager.missionScore.ToString();
				missionRewardsShadow.text = missionRewards.text;
				
				speedBonus.text = GameManager._manager.boostScore.ToString();
				speedBonusShadow.text = speedBonus.text;
				
				jumpBonus.text = GameManager._manager.jumpScore.ToString();
				jumpBonusShadow.text = jumpBonus.text;
				
				StaticVariables.totalGameScore += GameManager._manager.totalScore;
				// SubmitScore is read back from PlayerPrefs before the addition, so it accumulates
				// across missions separately from the money total.
				StaticVariables.totalSubmitScore = PlayerPrefs.GetInt("SubmitScore");
				StaticVariables.totalSubmitScore += GameManager._manager.totalScore;
				PlayerPrefs.SetInt("SubmitScore",StaticVariables.totalSubmitScore);
				PlayerPrefs.SetInt("TotalMoney" , StaticVariables.totalGameScore);
				
				
				if(GameManager._manager.totalScore >= star2)
				{
					stars[1].enabled = true;
					CheckStar(1);
					
				}
				else
				{
					stars[1].enabled = false;
				}
				
				// Reaching the third target pays one gold every time, even when the level already
				// has three stars.
				if(GameManager._manager.totalScore >= star3)
				{
					stars[2].enabled = true;
					CheckStar(2);
					StaticVariables.totalGameGold += 1;
					PlayerPrefs.SetInt("TotalGold" , StaticVariables.totalGameGold);
				}
				else
				{
					stars[2].enabled = false;
				}
			}
			else
			{
				// A failed mission still pays the boost and jump bonuses but no mission reward.
				GameManager._manager.totalScore = GameManager._manager.boostScore + GameManager._manager.jumpScore;
				
				total.text = GameManager._manager.totalScore.ToString();
				totalShadow.text = GameManager._manager.totalScore.ToString();
				
				missionRewards.text = "0";
				
				missionRewardsShadow.text = "0";
				
				speedBonus.text = GameManager._manager.boostScore.ToString();
				speedBonusShadow.text = speedBonus.text;
				
				jumpBonus.text = GameManager._manager.jumpScore.ToString();
				jumpBonusShadow.text = jumpBonus.text;
				
				StaticVariables.totalGameScore += GameManager._manager.totalScore;
				PlayerPrefs.SetInt("TotalMoney" , StaticVariables.totalGameScore);
				
				
				// The fail title grows from 0.28 scale over 0.4 seconds while it shakes sideways.
				iTween.ScaleFrom(failTitle.gameObject,
					iTween.Hash("x",.28f,
					"y",.28f,
					"ignoretimescale",false,
					"time",.4f
					));
				iTween.ShakePosition(failTitle.gameObject,
					iTween.Hash(
					"x",.01f
					));
				
			}
			homeButton.enabled = true;
			SetString();
		}
	}
	
	
	
	/// <summary>
	/// Saves the selected theme's five star counts as one string, so counts 1, 2, 0, 0, 0 become
	/// "1_2_0_0_0_" with the trailing underscore. Other theme numbers save nothing.
	/// </summary>
	void SetString()
	{
		if(StaticVariables.selectedThemeNumber == 1)
		{
			string allStars = string.Empty;
			for(int i = 0; i < 5; i++)
			{
				allStars = allStars+StaticVariables.unlockedStarsTheme1[i].ToString() + "_";
			}
			
			PlayerPrefs.SetString("UnlockedTheme1Stars",allStars);
			
		}
		
		if(StaticVariables.selectedThemeNumber == 2)
		{
			string allStars = string.Empty;
			for(int i = 0; i < 5; i++)
			{
				allStars = allStars+StaticVariables.unlockedStarsTheme2[i].ToString() + "_";
			}
			
			PlayerPrefs.SetString("UnlockedTheme2Stars",allStars);
			
		}
		
		if(StaticVariables.selectedThemeNumber == 3)
		{
			string allStars = string.Empty;
			for(int i = 0; i < 5; i++)
			{
				allStars = allStars+StaticVariables.unlockedStarsTheme3[i].ToString() + "_";
			}
			
			
			
			PlayerPrefs.SetString("UnlockedTheme3Stars",allStars);
			
		}
	}
	
	/// <summary>
	/// Raises the stored record only when this star is new. With a stored count of 1, CheckStar(0)
	/// does nothing, while CheckStar(1) calls SetStar and stores 2. The slot used is
	/// selectedLevelNumber minus one.
	/// </summary>
	public void CheckStar(int number)
	{
		if(StaticVariables.selectedThemeNumber == 1 && StaticVariables.unlockedStarsTheme1[StaticVariables.selectedLevelNumber - 1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme1[StaticVariables.selectedLevelNumber - 1] = number + 1;
		}
		else if(StaticVariables.selectedThemeNumber == 2 && StaticVariables.unlockedStarsTheme2[StaticVariables.selectedLevelNumber - 1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme2[StaticVariables.selectedLevelNumber - 1] = number + 1;
		}
		else if(StaticVariables.selectedThemeNumber == 3 && StaticVariables.unlockedStarsTheme3[StaticVariables.selectedLevelNumber - 1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme3[StaticVariables.selectedLevelNumber - 1] = number + 1;
			
		}
	}
	
	
	/// <summary>
	/// Adds one to the selected theme's star total, then saves all three totals.
	/// </summary>
	public void  SetStar() {
		if(StaticVariables.selectedThemeNumber == 1)
		{
			StaticVariables.stuntLevelStars += 1;
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{
			StaticVariables.getAwayStars += 1;
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			StaticVariables.destroyLevelStars += 1;
		}
		
		PlayerPrefs.SetInt("StuntLevelStars", StaticVariables.stuntLevelStars);
		PlayerPrefs.SetInt("DestroyLevelStars", StaticVariables.destroyLevelStars);
		PlayerPrefs.SetInt("GetAwayLevelStars", StaticVariables.getAwayStars);
	}
	
	IEnumerator SetTextTotal(int score)
	{
		int tempScore = 0;
		// Counts up to the last multiple of 50 not above the score, then shows the score itself.
		while((tempScore+50) <= score)
		{
			// Each wait ends no earlier than the next frame, so the count rises by about 50 per
			// frame.
			yield return new WaitForSeconds(0.001f);
			tempScore+= 50;
			total.text = tempScore.ToString();
			totalShadow.text = tempScore.ToString();
		}
		total.text = score.ToString();
		totalShadow.text = score.ToString();
	}
	
}
