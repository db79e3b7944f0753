/*
 * Shows one mission page for the selected theme: its title, preview image, reward, two star
 * targets, objective and the stars already earned. OnStartGo opens on the page that matches the
 * theme's completed levels, capped at 4. NextPage and PrevPage move the number field between 0 and
 * 4, slide the panel, and switch between the play button and the lock. Start waits one second
 * before it fills the page.
 */
using UnityEngine;

public class MissionInfoPage : MonoBehaviour {
	
	public GUITexture[] title;
	public GUITexture missionsTitle;
	public GUITexture locked;
	public GUITexture playButton;
	public GUIText missionReward;
	public GUIText objective;
	
	public GUIText star2Val;
	public GUIText star3Val;
	
	public Texture[] missions;
	
	/// <summary>
	/// Current page index from 0 to 4, used to index missions, the objective arrays and the star
	/// arrays.
	/// </summary>
	public int number;
	
	/// <summary>
	/// Completed levels of the selected theme, taken as the highest page that can be played.
	/// </summary>
	int totalUnlockedLevels;
	
	public string[] stuntLevelsObj;
	public string[] destructLevelsObj;
	
	public GameObject infoParent;
	 public GUITexture star1;
	 public GUITexture star2;
	 public GUITexture  star3;
	
	 void Start()
	{
		Invoke("OnStartGo",1.0f);
	}
	 
	 
	 public void OnStartGo()
	{
		
		for(int i = 0; i < 3; i++)
		{
			// Themes 1 to 3 map to titles 0 to 2, and only the matching title is shown.
			if(i == StaticVariables.selectedThemeNumber-1)
			{
				
				title[i].enabled = true;
				
			}
			else
			{
				
				title[i].enabled = false;
			}
		}
		
		
		
		
		if(StaticVariables.selectedThemeNumber == 1)
		{
			totalUnlockedLevels = StaticVariables.theme1CompletedLevels;
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{
			totalUnlockedLevels = StaticVariables.theme2CompletedLevels;
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			totalUnlockedLevels = StaticVariables.theme3CompletedLevels;
		}
		
		
		// Opens on the next mission to play: with 2 levels completed the page is 2, and with 7 it
		// is capped at 4.
		number = totalUnlockedLevels;
		if(number > 4)
		{
			number = 4;
		}
		
		
		
			// The opening page is always playable, so the lock is hidden.
			locked.enabled = false;
			playButton.enabled = true;
		
		
		missionsTitle.texture = missions[number];
		
		// For page index n the reward is (n+1)*1000 and the star targets (n+2)*1000 and twice
		// that, as on the result screen; index 0 gives 1000, 2000, 4000.
		missionReward.text = "Mission Reward "+((number+1)*1000).ToString();
		
		star2Val.text = ((number+2)*1000).ToString();
		star3Val.text = ((number+2)*2000).ToString();
		
		
		if(StaticVariables.selectedThemeNumber == 1)
		{
			objective.text = stuntLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme1[number]);
			
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{
			SetStars(StaticVariables.unlockedStarsTheme2[number]);
			// Theme 2 uses one objective for every page, so the page buttons never change this
			// text.
			objective.text = "Avoid Getting Busted";
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			SetStars(StaticVariables.unlockedStarsTheme3[number]);
			objective.text = destructLevelsObj[number];
		}
		
		
	}
	
	void SetStars(int numberOfStars)
	{
		// Stars fill in order, so a count of 2 shows the first two stars and hides the third.
		if(numberOfStars >= 1)
		{
			star1.enabled = true;
		}
		else
		{
			star1.enabled = false;
		}
		
		if(numberOfStars >= 2)
		{
			star2.enabled = true;
		}
		else
		{
			star2.enabled = false;
		}
		
		if(numberOfStars >= 3)
		{
			star3.enabled = true;
		}
		else
		{
			star3.enabled = false;
		}
	}
	
	public void NextPage()
	{
		
		// The lock test uses the page about to be shown, before number changes. With 2 levels
		// completed, moving from page 2 to page 3 hides play and slides the lock in, unless every
		// level is unlocked.
		if(number+1 < 5)
		{
			
			
			if(number+1 > totalUnlockedLevels && StaticVariables.unlockedAllLevels == "false")
			{
				playButton.enabled = false;
				locked.enabled = true;
				iTween.MoveFrom(locked.gameObject,
					iTween.Hash(
				"y",-1.0f,
				"easeType",iTween.EaseType.linear,
				"time",.5f));
			}
			else
			{
				iTween.MoveFrom(playButton.gameObject,
					iTween.Hash(
				"y",-1.0f,
				"easeType",iTween.EaseType.linear,
				"time",.5f));
				
			}
		}
		
		// On page 4 nothing moves, but the objective and stars below are set again.
		if(number < 4)
		{
			number+=1;
			
			
			missionsTitle.texture = missions[number];
			
			missionReward.text = "Mission Reward "+((number+1)*1000).ToString();
			
			star2Val.text = ((number+2)*1000).ToString();
			star3Val.text = ((number+2)*2000).ToString();
			
			iTween.MoveFrom(infoParent,
					iTween.Hash(
				"x",1.5f,
				"easeType",iTween.EaseType.easeOutBack,
				"time",.5f));
			
		}
		
		
		if(StaticVariables.selectedThemeNumber == 1)
		{
			objective.text = stuntLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme1[number]);
			
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			objective.text = destructLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme3[number]);
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{
			SetStars(StaticVariables.unlockedStarsTheme2[number]);
		}
	}
	
	
	public void PrevPage()
	{
		
		// For a target page above 0, play comes back when that page is within the completed levels
		// and unlockedAllLevels is "false". Otherwise the lock is only slid in again, and nothing
		// is enabled or hidden.
		if(number-1 > 0)
		{
					
			if(number-1 <= totalUnlockedLevels && StaticVariables.unlockedAllLevels == "false")
			{
				playButton.enabled = true;
				iTween.MoveFrom(playButton.gameObject,
					iTween.Hash(
				"y",-1.0f,
				"easeType",iTween.EaseType.linear,
				"time",.5f));
				
				locked.enabled = false;
				
			}
			else
			{
				iTween.MoveFrom(locked.gameObject,
					iTween.Hash(
				"y",-1.0f,
				"easeType",iTween.EaseType.linear,
				"time",.5f));
				
			}
		}
		
		if(number > 0)
		{
			number-=1;
			// Page 0 is always playable, so it shows play and hides the lock whatever the test
			// above found.
			if(number == 0)
			{
				playButton.enabled = true;
				iTween.MoveFrom(playButton.gameObject,
					iTween.Hash(
				"y",-1.0f,
				"easeType",iTween.EaseType.linear,
				"time",.5f));
				
				locked.enabled = false;
			}
			
			
			missionsTitle.texture = missions[number];
			
			missionReward.text = "Mission Reward "+((number+1)*1000);
			
			star2Val.text = ((number+2)*1000).ToString();
			star3Val.text = ((number+2)*2000).ToString();
			
			iTween.MoveFrom(infoParent,
					iTween.Hash(
				"x",-1.5f,
				"easeType",iTween.EaseType.easeOutBack,
				"time",.5f));
			
		}
		
			if(StaticVariables.selectedThemeNumber == 1)
			{
				objective.text = stuntLevelsObj[number];
				SetStars(StaticVariables.unlockedStarsTheme1[number]);
				
			}
			if(StaticVariables.selectedThemeNumber == 3)
			{
				objective.text = destructLevelsObj[number];
				SetStars(StaticVariables.unlockedStarsTheme3[number]);
			}
			if(StaticVariables.selectedThemeNumber == 2)
			{
				SetStars(StaticVariables.unlockedStarsTheme2[number]);
			}
	}
}
