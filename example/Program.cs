// Does the engine's part for the game's scene: builds it as Unity would load it, runs its frames,
// then prints what the scripts computed.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

class Program {

	static void Main() {
		GameObject car = new GameObject("Car");
		car.transform.position = new Vector3(0, 0, -131);
		car.AddComponent<CarController>();
		UserInterface ui = car.AddComponent<UserInterface>();
		ui.SpeedText = new Text();
		ui.MaxSpeedText = new Text();
		ui.DistanceText = new Text();
		ui.TimeText = new Text();
		ui.GoldNoText = new Text();

		// Prefab 0's own script is not among the files; TrafficCar7 moves it as its unrotated spawn implies.
		Type[] scripts = { typeof(TrafficCar7), typeof(TrafficCar2), typeof(TrafficCar3), typeof(TrafficCar4),
			typeof(TrafficCar5), typeof(TrafficCar6), typeof(TrafficCar7), typeof(TrafficCar8) };
		GameObject[] prefabs = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			prefabs[i] = new GameObject("TrafficCar" + (i + 1));
			prefabs[i].AddComponent(scripts[i]);
		}
		TrafficCarsInstantiation spawner = car.AddComponent<TrafficCarsInstantiation>();
		typeof(TrafficCarsInstantiation).GetField("TrafficCars", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spawner, prefabs);

		GameObject banner = new GameObject("Banner");
		banner.AddComponent<Banner>();
		GameObject interstitial = new GameObject("Interstitial");
		interstitial.AddComponent<Interstitial>();
		GameObject button = new GameObject("GarageButton");
		Animation animation = button.AddComponent<Animation>();
		animation.clips.Add("GarageButtonAnim");
		animation.clips.Add("GarageButtonBackAnim");
		GarageButtonScript garage = button.AddComponent<GarageButtonScript>();
		Scene.objects.AddRange(new[] { car, banner, interstitial, button });

		// 20.5 seconds at 0.1 s a frame, the car driving at 20 units a second, then at 30.
		for (int frame = 0; frame < 205; frame++) {
			Scene.Frame(0.1f);
			car.transform.position = car.transform.position + new Vector3(0, 0, frame < 100 ? 2f : 3f);
		}

		Console.WriteLine("Speed " + ui.SpeedText.text + ", max speed " + ui.MaxSpeedText.text + ", distance "
			+ ui.DistanceText.text + ", time " + ui.TimeText.text + ", gold " + ui.GoldNoText.text);
		foreach (GameObject traffic in Scene.objects.Skip(4)) {
			Console.WriteLine(traffic.name + " at " + traffic.transform.position);
		}
		garage.GarageButtonAnim();
		Console.WriteLine("Garage button plays " + animation.playing);
		garage.GaragetButtonBackAnim();
		Console.WriteLine("Garage button plays " + animation.playing);
		ui.GoldNo = 25;
		ui.SaveTheGame();
		ui.LoadTheGame();
		Console.WriteLine("Saved gold read back: " + ui.TotalGold);
	}
}
