/*
 * Runs the main menu: it starts the menu music, schedules an ad and a repeating light flicker, and
 * keeps the gold and money labels in step with StaticVariables. Button handlers slide panels in
 * and out through MoveUIBase and ButtonAnims. The settingsClicked, storeClicked and creditsClicked
 * flags record which panel is open, so the shared back handler OnStoreBack knows what to undo.
 */
using UnityEngine;
public class MenuManager : MonoBehaviour
{
	public GUITexture SignInBtn;
	/// <summary>
	/// Static, so it is false after the first Start of a run, and later menu visits in the same run
	/// do not flip the rate flag again.
	/// </summary>
	public static bool Is_GameOpen = true;
	public static MenuManager _manager;
	 void OnEnable()
	{
	 	// Only the first enabled instance claims the static handle, and OnDisable clears it.
	 	if(_manager == null)
		{
			_manager = this;		
		}
	}
	
	void OnDisable()
	{
		if(_manager!=null)
		{
			_manager = null;
		}
	}
	
    public MoveUIBase _title;
	public MoveUIBase _topbar;
	public MoveUIBase _info;
	public MoveUIBase _infoButton;
	
	public ButtonAnims _menu;
	public ButtonAnims _settings;
	public ButtonAnims store;
	
	public GUIText totalMoney;
	public GUIText totalGold;
	
	bool settingsClicked;
	bool storeClicked;
	bool creditsClicked;
	
	public MoveUIBase backButton;
	
	public MoveUIBase withoutLightImage;
	
	bool  lightsOn;
	
	public GameObject credits;
	
	public GUITexture  infoBackButton;
	
	public GameObject audioManager;
	
	void Start()
	{
		// While Is_RateDone is "false", Is_RateRand alternates once per run. A first run turns it
		// from "false" to "true" and logs "Rate Done", and the next run turns it back and logs
		// "Now Show". Missing keys are first created as "false" so the string tests below can
		// match.
		if(PlayerPrefs.GetString("RatePopShown") != "true")
		{
			if(!PlayerPrefs.HasKey(StaticVariables.Is_RateDone))
			{
				PlayerPrefs.SetString(StaticVariables.Is_RateDone,"false");
				
			}
			if(!PlayerPrefs.HasKey(StaticVariables.Is_RateRand))
			{
				PlayerPrefs.SetString(StaticVariables.Is_RateRand,"false");
				
			}
			if(PlayerPrefs.GetString(StaticVariables.Is_RateDone) == "false")
			{
				if(PlayerPrefs.GetString(StaticVariables.Is_RateRand) == "true" && Is_GameOpen == true)
				{
					PlayerPrefs.SetString(StaticVariables.Is_RateRand,"false");
					Debug.Log("Now Show");
					Is_GameOpen = false;	
				}
				else if(PlayerPrefs.GetString(StaticVariables.Is_RateRand) == "false" && Is_GameOpen == true)
				{
					PlayerPrefs.SetString(StaticVariables.Is_RateRand,"true");
					Is_GameOpen = false;
					Debug.Log("Rate Done");				
				}
			}
			else
			{
				Debug.Log("Rate Done");				
			}
		}
		
		
		Invoke("After1",1);
		InvokeRepeating("ForLights", 2, 3);
		
		// The next lines use AudioManager._manager at once, so the instantiated prefab must assign
		// it while it is being created.
		if(AudioManager._manager == null)
		{
			Instantiate(audioManager);
		}
		
		AudioManager._manager.audio.clip = AudioManager._manager.menuPageSound;
		AudioManager._manager.audio.Play();
		
			// A one-time flag that is set to 1 on the first menu visit and never reset here.
			if(PlayerPrefs.GetInt("StartMenu",0) == 0){
			PlayerPrefs.SetInt("StartMenu",1);
			Debug.Log("done tracking for StartMenu=");
			}
		Invoke("MenuAd",1);
	}
	void MenuAd()
	{
		GameConfigs.mee.ShowAd();
		
	}
	
	void ForLights()
	{
	 // Fades the unlit overlay to fully transparent and to 0.25 alpha in turn, each over half a
	 // second, so the lights appear to blink every three seconds.
	 if(lightsOn == false)
		{
			iTween.ColorTo(withoutLightImage.gameObject,iTween.Hash("a",0,"time",0.5f,"easeType",iTween.EaseType.linear));
			lightsOn = true;
		}
		else
		{
			iTween.ColorTo(withoutLightImage.gameObject,iTween.Hash("a",0.25f,"time",0.5f,"easeType",iTween.EaseType.linear));
			lightsOn = false;
		}

	}
	
	void After1()
	{
		totalGold.text = StaticVariables.totalGameGold.ToString();
		totalMoney.text = StaticVariables.totalGameScore.ToString();
	}
	
	public void OnCreditClick()
	{
		_menu.ReverseAll();
		_info.CallStart();
		_infoButton.Reverse();
		backButton.CallStart();
		// Credit scrolling starts half a second later, once the panels have moved.
		Invoke("AfterCredit",0.5f);	
	}
	
	public void AfterCredit()
	{
		SwipeForCredits.moveCredits = true;
		creditsClicked = true;
	}
	
	public void OnCreditBackClick()
	{
		SwipeForCredits.moveCredits = false;
		_menu.CallAllAnims();
		_info.Reverse();
		_infoButton.CallStart();
		backButton.Reverse();
		creditsClicked = false;
	}
	public void OnPlayClick()
	{
		// Works like OnSettingsClick but leaves settingsClicked false, so OnStoreBack returns from
		// this screen through its last branch.
		_title.effectType = iTween.EaseType.linear;
		_menu.ReverseAll();
		_infoButton.Reverse();
		backButton.CallStart();
		_settings.CallAllAnims();
	}
	
	public void OnSettingsClick()
	{
		settingsClicked = true;
		_menu.ReverseAll();
		_infoButton.Reverse();
		backButton.CallStart();
		_settings.CallAllAnims();
	}
	
	
	
	public void OnSettingsHomeClick()
	{
		settingsClicked = false;
		_settings.ReverseAll();
		_menu.CallAllAnims();
		_infoButton.CallStart();
		backButton.Reverse();
	}
	
	
	
	public void OnStoreClick()
	{
		
		// Closes open credits first, as OnCreditBackClick does but without bringing the menu
		// buttons back, because the store replaces them.
		if(creditsClicked)
		{
			SwipeForCredits.moveCredits = false;
			_info.Reverse();
			_infoButton.CallStart();
			backButton.Reverse();
			creditsClicked = false;
		}
		
		storeClicked = true;
		_menu.ReverseAll();
		_infoButton.Reverse();
		backButton.CallStart();
		store.CallAllAnims();
		SwipeScript.canControl = true;
	}
	
	public void OnStoreBack()
	{
		
		// The back button undoes credits first, then the store, then the settings or play screen.
		if(creditsClicked)
		{
			OnCreditBackClick();
			return;
		}
		if(storeClicked)
		{
			
			// A store opened from settings returns to settings, so the menu stays hidden and the
			// back button stays in place.
			if(!settingsClicked)
			{
				_menu.CallAllAnims();
				_infoButton.CallStart();
				backButton.Reverse();
			}
			
			storeClicked = false;
			store.ReverseAll();
			SwipeScript.canControl = false;
		}
		else
		{			
			settingsClicked = false;
			_settings.ReverseAll();
			_menu.CallAllAnims();
			_infoButton.CallStart();
			backButton.Reverse();
		}
	}
	
	public void SetAllValues()
	{
		// Marks all five cars and every level as unlocked, then reloads the statics from
		// PlayerPrefs so the two agree.
		PlayerPrefs.SetString("UnlockedCars","1_1_1_1_1_");
		PlayerPrefs.SetString("UnlockedAllLevels","true");
		StaticVariables.unlockedCarString = PlayerPrefs.GetString("UnlockedCars");
		StaticVariables.unlockedAllLevels = PlayerPrefs.GetString("UnlockedAllLevels");
		StaticVariables.totalGameGold = PlayerPrefs.GetInt("TotalGold");
		StaticVariables.totalGameScore = PlayerPrefs.GetInt("TotalMoney");
		
		// SendMessage calls After on the components of the Store-tagged object, such as
		// StoreButtonsEnabling.After. If no object has that tag, FindGameObjectWithTag returns
		// null and this line throws.
		GameObject.FindGameObjectWithTag("Store").SendMessage("After");
	}
	
		void Update () 
		{
		totalGold.text = StaticVariables.totalGameGold.ToString();
		totalMoney.text = StaticVariables.totalGameScore.ToString();
	}
	
}
