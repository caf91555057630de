/*
 * Tests edge rules with the same harness: mode 2 reads HighestLevelA2 and loads scene 3, a pause
 * holds completion timers, the countdown completes only at zero, coins are seeded once, and each
 * vehicle index keeps one price and one unlock key.
 */
using n_level_handelling;
using UnityEngine;
using Xunit;

public class Rules : Game
{
	[Fact]
	public void ModeTwoOpensButtonsByHighestLevelA2AndLoadsSceneThree()
	{
		PlayerPrefs.SetInt("HighestLevelA2", 2);
		Menu().select_mode(2);
		var levels = Host.Script<level_selection>();
		Assert.True(Interactable(levels.button[1]));
		Assert.False(Interactable(levels.button[2]));
		levels.level3();
		Host.Wait(5);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CompletionWaitsWhileThePauseHoldsTime()
	{
		Level();
		var hud = Host.Script<playUI>();
		playUI.is_cpmp_level = true;
		hud.pause();
		// With timeScale 0, scaled time stands still, so the completion Invoke stays pending until
		// resume.
		Host.Wait(5);
		Assert.Equal(2, Application.loadedLevel);
		hud.resume();
		Host.Wait(3);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void CountDownCompletesOnlyAtExactlyZero()
	{
		Level();
		level_handelling.totSoldiers = 0;
		// Starting from 0, this hit goes past zero without completing, and no level loads.
		Host.Call("player", "bottleCounter");
		Assert.False(player.is_complete);
		Host.Wait(3);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FirstLaunchSeedsCoinsOnlyOnce()
	{
		Menu();
		PlayerPrefs.SetInt("TotalCoins", 300);
		Menu();
		Assert.Equal("300", Text("Coin_text"));
	}

	[Fact]
	public void ShopPairsEachVehicleWithOneKeyAndPrice()
	{
		var shop = Shop(20000);
		shop.press_left();
		string arrowPrice = Text("coin_value");
		shop.press_right();
		shop.gun_select(1);
		Assert.Equal(arrowPrice, Text("coin_value"));

		shop.unlock();
		shop.VehicleSelSelect();
		Assert.False(shop.coin_bar.activeSelf);
		Host.Wait(1.1f);
		Assert.Equal(2, Application.loadedLevel);

		Menu();
		shop = Host.Script<vehicle_selection>();
		shop.gun_select(2);
		shop.VehicleSelSelect();
		// The purchase above left 20000 − 10000 = 10000 coins, too few for the 20000 vehicle, so
		// the notice shows and no level loads.
		Assert.True(shop.coin_bar.activeSelf);
		Host.Wait(1.1f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
