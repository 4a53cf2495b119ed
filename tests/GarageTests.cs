/*
 * Drives the garage through Program.Open and the same typed commands the console takes, then
 * checks its panels, texts and saved values. Each test starts from the empty save that SceneTest
 * sets up, so coins are written to PlayerPrefs before Open reads them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	static VehicleSelectionScript Garage { get { return (VehicleSelectionScript)Program.scene; } }

	static string[] Shown()
	{
		// Only active car objects count as on show; the host builds Car1 to Car9 with all but the
		// first hidden.
		return Garage.Vehicle.Where(car => car.activeSelf).Select(car => car.name).ToArray();
	}

	[Fact]
	public void OpenShowsSavedCoinsAndTheOwnedFirstCar()
	{
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 1234);
		Program.Open(0);
		Assert.Equal("1234", Garage.CoinsTxt.text);
		Assert.Equal(new[] { "Car1" }, Shown());
		Assert.True(Garage.SelectBtnPanel.activeSelf);
		Assert.False(Garage.BuyButton.activeSelf);
		// Zero is the default angle, so a nonzero y means the car was already turned during Open's
		// single frame.
		Assert.NotEqual(0f, Garage.Vehicle[0].transform.eulerAngles.y);
	}

	[Fact]
	public void BrowsingWrapsAtBothEnds()
	{
		Program.Open(0);
		Do("PreviousVehicle");
		Assert.Equal(new[] { "Car9" }, Shown());
		Do("NextVehicle");
		Assert.Equal(new[] { "Car1" }, Shown());
	}

	[Fact]
	public void BuyVehicleSpendsTheShownPriceAndOwnsTheCar()
	{
		// The last check expects zero coins, so this start is exactly the sum of the prices of
		// cars 2 to 9.
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 1030000);
		Program.Open(0);
		for (var car = 2; car <= 9; car++)
		{
			Do("NextVehicle");
			Assert.True(Garage.BuyButton.activeSelf && Garage.PricePanel.activeSelf);
			Assert.Equal(Garage.VehiclePrice.text, Garage.BuyVehiclePrice.text);
			var coins = PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0);
			Do("BuyVehicle");
			// Prices show with thousands separators, which are dropped before parsing.
			Assert.Equal(coins - int.Parse(Garage.BuyVehiclePrice.text.Replace(",", "")), PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
			Assert.Equal(1, PlayerPrefs.GetInt("IsVehicle" + car + "Bought?", 0));
			Assert.True(Garage.SelectBtnPanel.activeSelf);
		}
		Assert.Equal("0", Garage.CoinsTxt.text);
		Assert.False(Garage.NotEnoughMoney.activeSelf);
	}

	[Fact]
	public void BuyWithTooFewCoinsShowsNotEnoughMoneyAndSpendsNothing()
	{
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 9999);
		Program.Open(0);
		Do("NextVehicle", "BuyVehicle");
		Assert.True(Garage.NotEnoughMoney.activeSelf);
		Assert.Equal("9999", Garage.CoinsTxt.text);
		Assert.Equal(0, PlayerPrefs.GetInt("IsVehicle2Bought?", 0));
	}

	[Fact]
	public void SelectVehicleSavesTheCarAndLoadsTheRace()
	{
		Program.Open(0);
		Do("NextVehicle", "SelectVehicle");
		// One step on from Car1 saves 1, so the saved choice counts from zero.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle", 0));
		Assert.IsType<LapManager>(Program.scene);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStorePages()
	{
		Program.Open(0);
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		Do("RateUs", "MoreGames");
		Console.SetOut(console);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=com.fateofthefurious.driftracing", output.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Developer", output.ToString());
	}
}
