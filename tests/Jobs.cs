/*
 * Plays the game through Host and the stubs, then checks what it showed, saved and loaded. xUnit
 * makes a new instance for each test, so Game's constructor resets captured output, PlayerPrefs
 * and the scripts' statics every time. Parallel runs are off because every test shares Engine's
 * statics, Console and PlayerPrefs.txt. A test builds a scene with Host.Load, calls script methods
 * directly or through Host.Call, and moves time with Host.Wait, which runs one 0.1 s frame per
 * tenth of a second.
 */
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
		// Every line from Engine.Show now goes into this writer, so Shown can return it.
		Console.SetOut(screen);
		// This also deletes PlayerPrefs.txt, so values saved by an earlier test can't be read
		// back.
		PlayerPrefs.DeleteAll();
		mainUI.isNotShowAdd = false;
		mainUI.is_music = false;
		playUI.is_cpmp_level = false;
		vehicle_selection.counter = 0;
		// Pausing sets timeScale to 0, and a test that ends paused would otherwise freeze the next
		// test's Invokes.
		Time.timeScale = 1;
	}

	/// <summary>What the screen showed since the last call.</summary>
	protected string Shown()
	{
		string text = screen.ToString();
		// The buffer is emptied so that the next call returns only lines written after this one.
		screen.GetStringBuilder().Clear();
		return text;
	}

	protected static mainUI Menu()
	{
		Host.Load(1);
		// Sixty frames take the menu past its loading panel, which gives way to the main menu
		// between 1 and 6 seconds.
		Host.Wait(6);
		return Host.Script<mainUI>();
	}

	protected static void Level()
	{
		Host.Load(2);
		// One frame sends Awake and Start to the level's scripts.
		Host.Frame();
	}

	/// <summary>The shop on the menu, with the first launch behind and that many coins saved.</summary>
	protected static vehicle_selection Shop(int coins)
	{
		// Without StartCoin, the first menu start replaces the saved coins.
		// MenuStartSeedsCoinsShowsAdsThenTheMenu saves 700 and then reads "0".
		PlayerPrefs.SetInt("StartCoin", 1);
		PlayerPrefs.SetInt("TotalCoins", coins);
		Menu();
		return Host.Script<vehicle_selection>();
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static bool Interactable(GameObject button) => button.GetComponent<Button>().interactable;
	/// <summary>
	/// GameObject.Find skips inactive objects, so the named object must be active, or this throws.
	/// </summary>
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
		// The 700 saved above has been replaced, because StartCoin was unset.
		Assert.Equal("0", Text("Coin_text"));

		PlayerPrefs.SetInt("SelectMode", 1);
		// Button i belongs to level i + 2 and is open when i < HighestLevelA1. Here the value is
		// 1, so only button 0 (level 2) opens; with 2 in LevelSelectionGatesLevels, buttons 0 and
		// 1 open.
		PlayerPrefs.SetInt("HighestLevelA1", 1);
		mainUI.isNotShowAdd = true;
		Host.Load(1);
		Host.Frame();
		ui = Host.Script<mainUI>();
		Assert.True(ui.levelSelection.activeSelf);
		Assert.False(ui.mainMenu.activeSelf);
		// Returning from a played level sends the menu straight to level selection, and the flag
		// is cleared after one use.
		Assert.False(mainUI.isNotShowAdd);
		var buttons = Host.Script<level_selection>().button;
		Assert.True(Interactable(buttons[0]));
		Assert.False(Interactable(buttons[1]));
	}

	[Fact]
	public void SoundToggleIsSavedRestoredAndSilencesClicks()
	{
		var ui = Menu();
		Shown();
		// The first press turns sound off; its click plays before the silence. After the reload,
		// the second press turns sound back on without a click.
		ui.sound_on();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0f, GameObject.Find("bg_music").GetComponent<AudioSource>().volume);
		Assert.True(ui.soundOff.activeSelf);
		Assert.False(ui.soundOn.activeSelf);
		Assert.Contains("click played", Shown());

		Host.Load(1);
		Host.Frame();
		ui = Host.Script<mainUI>();
		Assert.Equal(0f, GameObject.Find("bg_music").GetComponent<AudioSource>().volume);
		Assert.True(ui.soundOff.activeSelf);
		Shown();
		ui.sound_on();
		Assert.DoesNotContain("click played", Shown());
		Assert.Equal(1f, GameObject.Find("bg_music").GetComponent<AudioSource>().volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void MenuNavigationAndQuit()
	{
		var ui = Menu();
		ui.Play();
		Assert.True(ui.modeSelection.activeSelf);
		Assert.False(ui.mainMenu.activeSelf);
		ui.select_mode(1);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectMode"));
		Assert.True(ui.levelSelection.activeSelf);
		Assert.False(Interactable(Host.Script<level_selection>().button[0]));
		ui.backFromLevlSel();
		Assert.True(ui.modeSelection.activeSelf);
		Assert.False(ui.levelSelection.activeSelf);
		ui.backFromModSel();
		Assert.True(ui.mainMenu.activeSelf);
		Assert.False(ui.modeSelection.activeSelf);
		ui.quit();
		Assert.True(ui.quitPannel.activeSelf);
		ui.no();
		Assert.False(ui.quitPannel.activeSelf);
		// Called through Host so that the frame after it lets Host see Engine.quit and set ended.
		Host.Call("mainUI", "yes");
		Assert.True(Host.ended);
		Assert.Contains("quit", Shown());
	}

	[Fact]
	public void StorePagesOpenTheirAddresses()
	{
		var ui = Menu();
		ui.rate_us();
		ui.more_games();
		Level();
		var hud = Host.Script<playUI>();
		hud.rateUs();
		hud.moreGames();
		hud.tuk_tuk_Add();
		string shown = Shown();
		Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.fps.gun.shoot.helicopter", shown);
		Assert.Contains("opened https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en", shown);
		Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.american.army.bridge.constructor.builder", shown);
		Assert.Contains("opened https://play.google.com/store/apps/developer?id=Example+Developer", shown);
		Assert.Contains("opened https://play.google.com/store/apps/details?id=com.example.armytuktukautorikshaw.driving", shown);
	}

	[Fact]
	public void ShareStartsAChooserWithTheTextIntent()
	{
		Menu().share();
		// The share goes through the Android stub, which prints the chooser's title and the
		// intent's action, type and extra text.
		Assert.Contains("activity started: chooser \"Share Via\" for android.content.Intent.ACTION_SEND text/plain: Download and The most thrilling 3D game", Shown());
	}

	[Fact]
	public void LevelSelectionGatesLevelsAndLoadsTheLevelAfterAnAd()
	{
		PlayerPrefs.SetInt("HighestLevelA1", 2);
		var ui = Menu();
		ui.select_mode(1);
		var levels = Host.Script<level_selection>();
		Assert.True(Interactable(levels.button[1]));
		Assert.False(Interactable(levels.button[2]));
		Shown();
		// Level 4 is locked here, so six seconds later nothing has loaded and the loading panel is
		// not shown.
		levels.level4();
		Host.Wait(6);
		Assert.False(ui.loading.activeSelf);
		Assert.Equal(1, Application.loadedLevel);

		levels.level3();
		Assert.True(ui.loading.activeSelf);
		Assert.False(ui.levelSelection.activeSelf);
		Assert.Contains("ad shown: Unity video", Shown());
		// 49 frames bring the load to 4.9 s and the 50th frame brings it to 5.0 s. A level started
		// this way loads on the fifth second.
		Host.Wait(4.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Wait(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Host.Script<player>());
	}

	[Fact]
	public void ShopOpensAndCloses()
	{
		var ui = Menu();
		ui.shop();
		// Opening the shop disables the menu's Canvas and enables the shop's Canvas, and
		// backFromShop swaps them back.
		Assert.False(Enabled("Canvas"));
		Assert.True(Enabled("VehicleSelection"));
		ui.backFromShop();
		Assert.True(Enabled("Canvas"));
		Assert.False(Enabled("VehicleSelection"));
		ui.shop();
		ui.backFromVehicleSel();
		Assert.True(ui.levelSelection.activeSelf);
		Assert.False(Enabled("VehicleSelection"));
	}

	[Fact]
	public void VehicleBrowsingShowsOneVehicleItsPriceAndTheEnds()
	{
		Menu();
		var shop = Host.Script<vehicle_selection>();
		Assert.True(shop.gun[0].activeSelf);
		// The first vehicle costs 5000. Each press_left moves one vehicle on (10000, then 20000 at
		// index 2, 50000 at index 4), and each arrow turns off at its own end of the list.
		Assert.Equal("5000", Text("coin_value"));
		Assert.True(shop.Unlock.activeSelf);
		Assert.False(Interactable(shop.right));
		shop.press_left();
		Assert.True(shop.gun[1].activeSelf);
		Assert.False(shop.gun[0].activeSelf);
		Assert.Equal("10000", Text("coin_value"));
		Assert.True(Interactable(shop.right));
		for (int i = 0; i < 4; i++)
			shop.press_left();
		Assert.True(shop.gun[4].activeSelf);
		Assert.Equal("50000", Text("coin_value"));
		Assert.False(Interactable(shop.left));
		shop.press_right();
		Assert.True(shop.gun[3].activeSelf);
		Assert.True(Interactable(shop.left));
		shop.gun_select(2);
		Assert.True(shop.gun[2].activeSelf);
		Assert.False(shop.gun[3].activeSelf);
		Assert.Equal("20000", Text("coin_value"));
	}

	[Fact]
	public void VehiclePurchaseTakesThePriceOrShowsTheCoinBar()
	{
		var shop = Shop(12000);
		shop.press_left();
		// 12000 − 10000 leaves 2000. The vehicle at index 1 is saved under the key VehicleSel2.
		shop.unlock();
		Assert.Equal(1, PlayerPrefs.GetInt("VehicleSel2"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("2000", Text("Coin_text"));
		Assert.False(shop.Unlock.activeSelf);

		shop.press_left();
		// 20000 is more than the 2000 left, so nothing is bought and the notice shows.
		shop.unlock();
		Assert.Equal(0, PlayerPrefs.GetInt("VehicleSel3"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(shop.coin_bar.activeSelf);
		// The notice hides after exactly 3 s: it is still up after 29 frames and gone after 30.
		Host.Wait(2.9f);
		Assert.True(shop.coin_bar.activeSelf);
		Host.Wait(0.1f);
		Assert.False(shop.coin_bar.activeSelf);
	}

	[Fact]
	public void VehicleChoiceLoadsTheLevelThroughAnAd()
	{
		var ui = Menu();
		var shop = Host.Script<vehicle_selection>();
		shop.no();
		Assert.False(shop.videoPannel.activeSelf);
		ui.shop();
		Shown();
		// The shop canvas closes one frame later, an ad plays, and scene 2 loads by 1.1 s.
		shop.VehicleSelSelect();
		Assert.True(Enabled("Canvas"));
		Assert.True(ui.loading.activeSelf);
		Host.Wait(0.1f);
		Assert.False(Enabled("VehicleSelection"));
		Assert.Contains("ad shown: Unity video", Shown());
		Host.Wait(1);
		Assert.Equal(2, Application.loadedLevel);

		ui = Menu();
		// The menu's own VehicleSelSelect reloads scene 1 after 5 s, so the old mainUI stays in
		// place until the 50th frame.
		ui.VehicleSelSelect();
		Assert.True(ui.loading.activeSelf);
		Host.Wait(4.9f);
		Shown();
		Assert.Same(ui, Host.Script<mainUI>());
		Host.Wait(0.1f);
		Assert.Contains("scene 1 loaded", Shown());
	}

	[Fact]
	public void HudInstructionsPauseAndNavigation()
	{
		Level();
		var hud = Host.Script<playUI>();
		var map = hud.kgf_map.GetComponent<KGFMapSystem>();
		Assert.True(hud.InstructionPannel.activeSelf);
		Assert.False(map.enabled);
		hud.press_ok();
		Assert.False(hud.InstructionPannel.activeSelf);
		Assert.True(map.enabled);
		Shown();
		hud.pause();
		Assert.Contains("ad shown", Shown());
		Assert.True(hud.pauseUI.activeSelf);
		Assert.Equal(0, Time.timeScale);
		hud.resume();
		Assert.False(hud.pauseUI.activeSelf);
		Assert.Equal(1, Time.timeScale);

		PlayerPrefs.SetInt("SelectMode", 2);
		// With SelectMode 2, restart loads scene 3 and menu loads scene 1. Scene 2 then has to be
		// rebuilt, because the menu scene has no playUI; from scene 2, complete loads scene 4.
		Host.Call("playUI", "restart");
		Assert.Equal(3, Application.loadedLevel);
		Host.Call("playUI", "menu");
		Assert.Equal(1, Application.loadedLevel);
		Host.Load(2);
		Host.Call("playUI", "complete");
		Assert.Equal(4, Application.loadedLevel);

		Level();
		playUI.is_cpmp_level = true;
		// Once the flag is set, completion loads scene 4 after about 3 s: not yet at 2.9 s, done
		// by 3.1 s.
		Host.Wait(2.9f);
		Assert.Equal(2, Application.loadedLevel);
		Host.Wait(0.2f);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PlayerShowsTheSavedGunAndFires()
	{
		PlayerPrefs.SetInt("VehicleSelection", 2);
		Level();
		var p = Host.Script<player>();
		// A saved VehicleSelection of 2 shows guns[2], named gun3.
		Assert.True(p.guns[2].activeSelf);
		Assert.False(p.guns[0].activeSelf);
		Shown();
		p.fire();
		// is_fire stays True through 0.2 s and turns False by 0.3 s.
		Host.Wait(0.2f);
		string shown = Shown();
		Assert.Contains("gun3 is_fire True", shown);
		Assert.Contains("muzzleFlash3 played", shown);
		Assert.DoesNotContain("is_fire False", shown);
		Host.Wait(0.1f);
		Assert.Contains("gun3 is_fire False", Shown());
	}

	[Fact]
	public void HitTargetsCountDownToCompletion()
	{
		Level();
		Assert.Equal(3, level_handelling.totSoldiers);
		// Each hit lowers the count by one from 3, and the count is printed with two digits: 3 →
		// "02" → "01" → "00", where the level completes.
		Host.Call("player", "bottleCounter");
		Assert.Equal("02", Text("t_bottle"));
		Assert.False(player.is_complete);
		Host.Call("player", "bottleCounter");
		Host.Call("player", "bottleCounter");
		Assert.Equal("00", Text("t_bottle"));
		Assert.True(player.is_complete);
		// Scene 4 loads 2 s after the last hit: not at 1.8 s, done by 2.0 s.
		Host.Wait(1.8f);
		Assert.Equal(2, Application.loadedLevel);
		Host.Wait(0.2f);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PathFollowerGoesRoundItsWaypoints()
	{
		Host.Load(2);
		Host.Wait(1);
		var enemy = Host.Script<pathFollower>().transform;
		// One second moves the enemy 2 units, so each 4-unit side takes 2 s. By 3 s it has turned
		// to +x, by 5 s to −z, and by 7.5 s it heads back diagonally toward waypoint1.
		Assert.Equal(2, enemy.position.z, 3);
		Assert.Equal(new Vector3(0, 0, 1), enemy.forward);
		Host.Wait(2);
		Assert.Equal(1, enemy.forward.x, 2);
		Host.Wait(2);
		Assert.Equal(-1, enemy.forward.z, 2);
		Host.Wait(2.5f);
		Assert.True(enemy.forward.x < -0.6f && enemy.forward.z > 0.6f);
	}

	[Fact]
	public void LoadingAnimationAddsADotEveryHalfSecond()
	{
		Host.Load(1);
		Host.Frame();
		var dots = Host.Script<loading_animation>();
		bool[] Dots() => new[] { dots.img1.activeSelf, dots.img2.activeSelf, dots.img3.activeSelf };
		Assert.Equal(new[] { true, false, false }, Dots());
		// A second dot shows at 0.5 s (one frame plus 0.4 s passes it), the third at 1.0 s, and at
		// 1.5 s the dots reset to one.
		Host.Wait(0.3f);
		Assert.False(dots.img2.activeSelf);
		Host.Wait(0.1f);
		Assert.Equal(new[] { true, true, false }, Dots());
		Host.Wait(0.5f);
		Assert.Equal(new[] { true, true, true }, Dots());
		Host.Wait(0.5f);
		Assert.Equal(new[] { true, false, false }, Dots());
	}
}
