using System;
using System.IO;
using n_level_handelling;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new install: no PlayerPrefs, the scripts' statics as at launch.</summary>
public abstract class Game
{
	StringWriter screen = new StringWriter();

	protected Game()
	{
		Console.SetOut(screen);
		PlayerPrefs.DeleteAll();
		mainUI.isNotShowAdd = false;
		mainUI.is_music = false;
		playUI.is_cpmp_level = false;
		vehicle_selection.counter = 0;
		Time.timeScale = 1;
	}

	/// <summary>What the screen showed since the last call.</summary>
	protected string Shown()
	{
		string text = screen.ToString();
		screen.GetStringBuilder().Clear();
		return text;
	}

	protected static mainUI Menu()
	{
		Host.Load(1);
		Host.Wait(6);
		return Host.Script<mainUI>();
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static bool Interactable(GameObject button) => button.GetComponent<Button>().interactable;
	protected static bool Enabled(string canvas) => GameObject.Find(canvas).GetComponent<Canvas>().enabled;
}

public class Jobs : Game
{
	[Fact]
	public void MenuStartSeedsCoinsShowsAdsThenTheMenu()
	{
		PlayerPrefs.SetInt("TotalCoins", 700);
		Host.Load(1);
		Host.Wait(1);
		var ui = Host.Script<mainUI>();
		Assert.True(ui.loading.activeSelf);
		Assert.False(ui.mainMenu.activeSelf);
		string shown = Shown();
		Assert.Contains("banner at BOTTOM_LEFT", shown);
		Assert.Contains("ad shown: AdMob interstitial", shown);
		Host.Wait(5);
		Assert.True(ui.mainMenu.activeSelf);
		Assert.False(ui.loading.activeSelf);
		Assert.Equal("0", Text("Coin_text"));

		PlayerPrefs.SetInt("SelectMode", 1);
		PlayerPrefs.SetInt("HighestLevelA1", 1);
		mainUI.isNotShowAdd = true;
		Host.Load(1);
		Host.Frame();
		ui = Host.Script<mainUI>();
		Assert.True(ui.levelSelection.activeSelf);
		Assert.False(ui.mainMenu.activeSelf);
		Assert.False(mainUI.isNotShowAdd);
		var buttons = Host.Script<level_selection>().button;
		Assert.True(Interactable(buttons[0]));
		Assert.False(Interactable(buttons[1]));
	}
}
