using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GarageTests
{
	[Fact]
	public void BuyVehicleSpendsSavedCoins()
	{
		PlayerPrefs.path = System.IO.Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 12000);
		var garage = new GameObject("Garage").AddComponent<VehicleSelectionScript>();
		garage.audio = garage.gameObject.AddComponent<AudioSource>();
		garage.Vehicle = new[] { new GameObject("Car1"), new GameObject("Car2") };
		foreach (var f in typeof(VehicleSelectionScript).GetFields())
			if (f.FieldType == typeof(GameObject))
				f.SetValue(garage, new GameObject(f.Name));
			else if (f.FieldType == typeof(Text))
				f.SetValue(garage, new GameObject(f.Name).AddComponent<Text>());
		Engine.Frame(0.1f);
		garage.NextVehicle();
		garage.BuyVehicle();
		Assert.Equal(2000, PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("IsVehicle2Bought?", 0));
	}
}
