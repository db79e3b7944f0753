using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs, a new launch's static state and the example's scene,
/// and drives it with the example's own commands.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Engine.Clear();
		// A new launch: the shared state is loaded again and the menu counts as just opened.
		typeof(StaticVariables).GetMethod("Load", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
		MenuManager.Is_GameOpen = true;
		SwipeForCredits.moveCredits = false;
		Console.SetOut(log);
		Program.Do("release");
		Program.Build();
	}

	protected static void Do(params string[] lines)
	{
		foreach(string line in lines)
		{
			Program.Do(line);
		}
	}

	protected static string Text(string name)
	{
		return Program.Find(name).GetComponent<GUIText>().text;
	}

	protected static GUITexture Picture(string name)
	{
		return Program.Find(name).GetComponent<GUITexture>();
	}

	protected static float Y(string name)
	{
		return Program.Find(name).transform.position.y;
	}

	/// <summary>
	/// Asserts which sliding elements stand in their shown place and which are hidden below the screen.
	/// </summary>
	protected static void Showing(string shown, string hidden)
	{
		foreach(string name in shown.Split(' '))
		{
			Assert.True(Y(name) > -1, name + " is hidden");
		}
		foreach(string name in hidden.Split(' '))
		{
			Assert.Equal(-1, Y(name), 3);
		}
	}
}
