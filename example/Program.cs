// The host that does the engine's part for the scripts: builds the scene they expect, lets game time
// pass through the stand-in's player loop, and reads a player's input as typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the menu, mission and result-screen scene, then carries out one command a line from
/// standard input until it ends.
/// </summary>
public static class Program
{
	/// <summary>
	/// Build runs before the first line is read, so every command can find the scene objects; the
	/// loop ends when standard input ends.
	/// </summary>
	static void Main()
	{
		Build();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// A bad command prints its message and the loop goes on to the next line. This covers
			// a missing argument, a name that cannot be parsed, an unknown object, or an exception
			// thrown inside a script.
			try
			{
				Do(line);
			}
			catch(Exception error)
			{
				Console.WriteLine("error: " + error.Message);
			}
		}
	}

	/// <summary>
	/// Builds the scene as the Unity scene wires it: art is blank placeholder textures named for what
	/// they show.
	/// </summary>
	public static void Build()
	{
		// AddComponent on an active object runs Awake and OnEnable at once, before the fields
		// below are set. Start waits for the first frame of a wait command, and by then every
		// field assigned here is in place.
		MenuManager menu = new GameObject("Menu").AddComponent<MenuManager>();
		menu._title = Slider("Title", 0.5f, 0.85f, true);
		menu._topbar = Slider("TopBar", 0.5f, 0.95f, true);
		menu._info = Slider("CreditsInfo", 0.5f, 0.5f, false);
		menu._infoButton = Slider("InfoButton", 0.9f, 0.1f, true);
		menu.backButton = Slider("BackButton", 0.1f, 0.9f, false);
		menu.withoutLightImage = Slider("Lights", 0.5f, 0.5f, true);
		// The Lights image starts at alpha 0.25 instead of the GUITexture default of 0.5.
		menu.withoutLightImage.gameObject.GetComponent<GUITexture>().color = new Color(1, 1, 1, 0.25f);
		MoveUIBase play = Slider("Play", 0.5f, 0.5f, true);
		menu._menu = Group("MenuButtons", play, Slider("Settings", 0.3f, 0.3f, true), Slider("StoreButton", 0.7f, 0.3f, true));
		menu._settings = Group("SettingsPanel", Slider("Sound", 0.4f, 0.5f, false), Slider("Controls", 0.6f, 0.5f, false));
		MoveUIBase[] purchases = { Slider("NoAds", 0.5f, 0.7f, false), Slider("AllCars", 0.5f, 0.5f, false), Slider("AllLevels", 0.5f, 0.3f, false) };
		menu.store = Group("StorePanel", purchases);
		menu.totalMoney = Label("Coins", "0");
		menu.totalGold = Label("Gold", "0");
		menu.credits = new GameObject("Credits");
		SwipeForCredits roll = menu.credits.AddComponent<SwipeForCredits>();
		roll._max = 1;
		GameObject music = new GameObject("AudioManager");
		// The object is deactivated before its scripts are added, so AudioManager gets no Awake or
		// OnEnable until something activates it. By then menuPageSound is already set.
		music.SetActive(false);
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioManager>().menuPageSound = new AudioClip { name = "MenuMusic" };
		menu.audioManager = music;
		new GameObject("Ads").AddComponent<GameConfigs>();

		GameObject store = new GameObject("Store");
		// While this object is active, GameObject.FindGameObjectWithTag("Store") returns it.
		store.tag = "Store";
		StoreButtonsEnabling buttons = store.AddComponent<StoreButtonsEnabling>();
		buttons.noaddsBtn = purchases[0].gameObject;
		buttons.unlockallCarsBtn = purchases[1].gameObject;
		buttons.unlockallLevels = purchases[2].gameObject;
		SwipeScript list = new GameObject("StoreList").AddComponent<SwipeScript>();
		list._max = 1;

		PlayButtonGlow glow = play.gameObject.AddComponent<PlayButtonGlow>();
		glow._targetTexture = play.gameObject.GetComponent<GUITexture>();
		glow._play = new[] { glow._targetTexture.texture, new Texture { name = "PlayGlow" } };

		MissionSelectionBars bars = new GameObject("Bars").AddComponent<MissionSelectionBars>();
		bars.bar1 = Bar("Bar1");
		bars.bar2 = Bar("Bar2");
		bars.bar3 = Bar("Bar3");

		MissionInfoPage info = new GameObject("Info").AddComponent<MissionInfoPage>();
		info.title = new[] { Picture("StuntTitle"), Picture("GetAwayTitle"), Picture("DestroyTitle") };
		info.missionsTitle = Picture("MissionPicture");
		// Range(1, 5) yields 1 to 5, giving the textures Mission1 to Mission5.
		info.missions = Enumerable.Range(1, 5).Select(number => new Texture { name = "Mission" + number }).ToArray();
		info.locked = Picture("Lock");
		info.playButton = Picture("InfoPlay");
		info.missionReward = Label("Reward", "");
		info.objective = Label("Objective", "");
		info.star2Val = Label("Star2Target", "");
		info.star3Val = Label("Star3Target", "");
		info.star1 = Picture("InfoStar1");
		info.star2 = Picture("InfoStar2");
		info.star3 = Picture("InfoStar3");
		info.stuntLevelsObj = Enumerable.Range(1, 5).Select(number => "Stunt objective " + number).ToArray();
		info.destructLevelsObj = Enumerable.Range(1, 5).Select(number => "Destroy objective " + number).ToArray();
		info.infoParent = info.gameObject;

		new GameObject("Game").AddComponent<GameManager>();
		// Two screens share one builder and differ only in missionComplete and their name prefix.
		ResultScreen("Complete", true);
		ResultScreen("Fail", false);
	}

	static void ResultScreen(string name, bool missionComplete)
	{
		GameObject screen = new GameObject(name);
		// The screen is inactive before MissionCompleteandFail is added, so its Awake and OnEnable
		// wait for a command such as "Complete.SetActive true". By that time all the labels and
		// pictures below are assigned.
		screen.SetActive(false);
		MissionCompleteandFail result = screen.AddComponent<MissionCompleteandFail>();
		result.missionComplete = missionComplete;
		// The prefix keeps each screen's parts apart for Find and Print, for example CompleteTotal
		// versus FailTotal.
		result.total = Label(name + "Total", "");
		result.totalShadow = Label(name + "TotalShadow", "");
		result.missionRewards = Label(name + "Reward", "");
		result.missionRewardsShadow = Label(name + "RewardShadow", "");
		result.speedBonus = Label(name + "SpeedBonus", "");
		result.speedBonusShadow = Label(name + "SpeedBonusShadow", "");
		result.jumpBonus = Label(name + "JumpBonus", "");
		result.jumpBonusShadow = Label(name + "JumpBonusShadow", "");
		result.stars = new[] { Picture(name + "Star1"), Picture(name + "Star2"), Picture(name + "Star3") };
		result.failTitle = Picture(name + "Title");
		result.homeButton = Picture(name + "Home");
	}

	static GUITexture Picture(string name)
	{
		GUITexture picture = new GameObject(name).AddComponent<GUITexture>();
		// The texture takes the object's name, so Print can show which picture an object carries.
		picture.texture = new Texture { name = name };
		return picture;
	}

	static GUITexture Bar(string name)
	{
		GUITexture bar = Picture(name);
		// Print reports this width, so a script that resizes a bar shows the change in the output.
		bar.pixelInset = new Rect(0, 0, 200, 20);
		return bar;
	}

	static GUIText Label(string name, string text)
	{
		GUIText label = new GameObject(name).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A UI element that slides between its shown place and a hidden one below the screen.
	/// </summary>
	static MoveUIBase Slider(string name, float x, float y, bool shown)
	{
		MoveUIBase slider = Picture(name).gameObject.AddComponent<MoveUIBase>();
		slider.shownPosition = new Vector3(x, y, 0);
		// The hidden place keeps x and sits at y = -1. Slider("Play", 0.5f, 0.5f, true) is shown
		// at (0.5, 0.5, 0), hidden at (0.5, -1, 0), and starts at the shown place.
		slider.hiddenPosition = new Vector3(x, -1, 0);
		slider.transform.position = shown ? slider.shownPosition : slider.hiddenPosition;
		return slider;
	}

	static ButtonAnims Group(string name, params MoveUIBase[] buttons)
	{
		ButtonAnims group = new GameObject(name).AddComponent<ButtonAnims>();
		group.buttons = buttons;
		return group;
	}

	public static GameObject Find(string name)
	{
		// Inactive objects are searched too, so commands reach the hidden result screens. With
		// duplicate names the first object created wins, and a missing name throws instead of
		// giving null.
		return Engine.scene.FirstOrDefault(found => found.name == name) ?? throw new Exception("no object " + name);
	}

	/// <summary>
	/// Carries out one command: wait, drag, touch, release, print, NAME.Method [ARG] or
	/// NAME.field = VALUE.
	/// </summary>
	public static void Do(string line)
	{
		// Empty entries are dropped, so extra spaces are harmless and a blank line does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
		{
			return;
		}
		switch(words[0])
		{
			case "wait":
				// The seconds become whole frames: "wait 0.5" runs Math.Round(0.5 * 30) = 15
				// frames.
				Engine.Run(float.Parse(words[1]));
				return;
			case "drag":
				// The held button and the Y movement stay in force on every frame until release,
				// as GetMouseButton and GetAxis("Mouse Y") read them.
				Input.mouseButtonHeld = true;
				Input.mouseY = float.Parse(words[1]);
				return;
			case "touch":
				// This is one moving touch with a vertical delta only, repeated each frame until
				// release.
				Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, float.Parse(words[1])) } };
				return;
			case "release":
				// Release clears both the mouse and the touch input, whichever one was used.
				Input.mouseButtonHeld = false;
				Input.touches = new Touch[0];
				return;
			case "print":
				Print();
				return;
		}
		// Any other command must be NAME.member with exactly one dot, so an object whose name
		// contains a dot cannot be addressed.
		string[] target = words[0].Split('.');
		if(target.Length != 2)
		{
			throw new Exception("unknown command " + words[0]);
		}
		// Exactly three words with "=" in the middle set a field, as in
		// "StaticVariables.totalGameGold = 50". Anything else is a call that takes only the first
		// argument and ignores the rest.
		if(words.Length == 3 && words[1] == "=")
		{
			Set(target[0], target[1], words[2]);
		}
		else
		{
			Call(target[0], target[1], words.Skip(1).FirstOrDefault());
		}
	}

	/// <summary>
	/// Sets a static field of the game class NAME, or a public field of a script on object NAME.
	/// </summary>
	static void Set(string name, string field, string value)
	{
		// A class name in the game's assembly wins over an object of the same name, and its static
		// field is set with a null owner.
		Type type = typeof(MenuManager).Assembly.GetType(name);
		// The first script on the object that declares a public field of that name receives the
		// value.
		object owner = type != null ? null : Find(name).GetComponents<MonoBehaviour>().FirstOrDefault(script => script.GetType().GetField(field) != null);
		FieldInfo info = (type ?? owner?.GetType())?.GetField(field) ?? throw new Exception("no field " + field + " on " + name);
		// Convert.ChangeType parses the text into the field's type: "50" becomes an int and "true"
		// a bool. Types it cannot convert to throw, and Main prints the error.
		info.SetValue(owner, Convert.ChangeType(value, info.FieldType));
	}

	/// <summary>
	/// Calls the object's own method (SetActive) or sends the message to the scripts that have it.
	/// </summary>
	static void Call(string name, string method, string argument)
	{
		GameObject target = Find(name);
		// GameObject's own public methods come first, so "Complete.SetActive true" converts "true"
		// to the bool parameter.
		MethodInfo own = typeof(GameObject).GetMethod(method);
		if(own != null)
		{
			// DoNotWrapExceptions lets the method's own exception message reach Main instead of a
			// TargetInvocationException. With no argument the method is called with no parameters.
			own.Invoke(target, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { Convert.ChangeType(argument, own.GetParameters()[0].ParameterType) }, null);
		}
		else if(target.GetComponents<MonoBehaviour>().Any(script => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
		{
			// The check above makes a misspelt method throw instead of doing nothing. SendMessage
			// then calls the method on every script of the object that has it, and passes no
			// argument.
			target.SendMessage(method);
		}
		else
		{
			throw new Exception("no method " + method + " on " + name);
		}
	}

	/// <summary>
	/// Prints each active object: its place, its label, its texture and the clip it plays.
	/// </summary>
	static void Print()
	{
		// Objects are listed in creation order, and inactive ones are skipped.
		foreach(GameObject shown in Engine.scene.Where(found => found.activeSelf))
		{
			// The position prints with two decimals, for example "Play (0.50, 0.50, 0.00)".
			string line = shown.name + " " + shown.transform.position;
			GUIText label = shown.GetComponent<GUIText>();
			GUITexture picture = shown.GetComponent<GUITexture>();
			AudioSource music = shown.GetComponent<AudioSource>();
			if(label != null)
			{
				line += " text \"" + label.text + "\"";
			}
			if(picture != null)
			{
				// Shown or hidden comes from the GUITexture's enabled flag, not from whether its
				// object is active.
				line += (picture.enabled ? " shown " : " hidden ") + picture.texture.name + " width " + picture.pixelInset.width + " alpha " + picture.color.a;
			}
			if(music != null && music.isPlaying)
			{
				line += " plays " + music.clip.name;
			}
			Console.WriteLine(line);
		}
	}
}
