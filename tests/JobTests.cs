/*
 * Tests of the game's scripts, each building a small scene, stepping it with Scene.Frame and
 * checking positions, HUD texts, saved values or printed lines. The constructor empties the scene
 * and PlayerPrefs and sends the console to a fresh writer, so no test sees another's objects, keys
 * or output. Add registers each new object in the scene so frames reach it, Run steps a count of
 * frames, and Count reads what was printed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

// The scene, the clock and the console are shared, so these run one at a time, each on an empty scene.
public class JobTests {
	readonly StringWriter output = new StringWriter();

	public JobTests() {
		// Clear runs before SetOut, so OnDestroy lines from the previous test's behaviours go to
		// that test's writer, not this one.
		Scene.Clear();
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	static T Add<T>(string name) where T : Component {
		GameObject o = new GameObject(name);
		Scene.objects.Add(o);
		return o.AddComponent<T>();
	}

	static void Run(int frames, float step) {
		for (int i = 0; i < frames; i++) {
			Scene.Frame(step);
		}
	}

	int Count(string line) {
		// Only whole lines equal to the argument count, so a longer line that contains it is not
		// counted.
		return output.ToString().Split(Environment.NewLine).Count(l => l == line);
	}

	[Fact]
	public void TrafficSpawnsOnceAWindowInALane50AheadAtItsPrefabsHeightAndRotation() {
		float[] heights = { .889f, .932f, .926f, .939f, .920f, .943f, .981f, .679f };
		float[] turns = { 0, 180, 180, 180, 180, 180, 0, 0 };
		float[] lanes = { 2.64f, 1.03f, -0.87f, -2.40f };
		// Each prefab is named by its index, and Instantiate copies the name, so a spawned car's
		// name indexes heights and turns.
		GameObject[] prefabs = Enumerable.Range(0, 8).Select(i => new GameObject(i.ToString())).ToArray();
		TrafficCarsInstantiation spawner = Add<TrafficCarsInstantiation>("Car");
		typeof(TrafficCarsInstantiation).GetField("TrafficCars", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(spawner, prefabs);
		UnityEngine.Random.InitState(1);

		int[] spawnsInWindow = new int[101];
		// That is 1000 s at 0.25 s a frame; z is read before the frame because the spawner only
		// moves after it.
		for (int frame = 1; frame <= 4000; frame++) {
			float z = spawner.transform.position.z;
			Scene.Frame(0.25f);
			// Skips the spawner and every car already checked, so only this frame's spawns are
			// looked at.
			foreach (GameObject car in Scene.objects.Skip(1 + spawnsInWindow.Sum())) {
				int i = int.Parse(car.name);
				Assert.Contains(car.transform.position.x, lanes);
				Assert.Equal(new Vector3(car.transform.position.x, heights[i], z + 50), car.transform.position);
				Assert.Equal(Quaternion.Euler(0, turns[i], 0), car.transform.rotation);
				// Integer division picks the nearest multiple of 10 s: frame 42 is 10.5 s, (42 +
				// 20) / 40 = 1, window 10 s, off by 0.5, which passes.
				Assert.True(Math.Abs(frame * 0.25f - (frame + 20) / 40 * 10) <= 0.5f, "spawned outside a window at " + frame * 0.25f);
				spawnsInWindow[(frame + 20) / 40]++;
			}
			spawner.transform.Translate(0, 0, 1);
		}

		// With seed 1, at most one car spawns per window, some window spawns none, and all eight
		// prefabs and four lanes appear.
		Assert.All(spawnsInWindow, n => Assert.InRange(n, 0, 1));
		Assert.Contains(0, spawnsInWindow);
		Assert.Equal(8, Scene.objects.Skip(1).Select(o => o.name).Distinct().Count());
		Assert.Equal(4, Scene.objects.Skip(1).Select(o => o.transform.position.x).Distinct().Count());
	}

	[Fact]
	public void TrafficCarsDriveAlongTheirOwnZAndTurnTheirWheels() {
		Assert.Equal(-2, Drive<TrafficCar2>());
		Assert.Equal(-2, Drive<TrafficCar3>());
		Assert.Equal(-2, Drive<TrafficCar4>());
		Assert.Equal(-2, Drive<TrafficCar5>());
		Assert.Equal(-2, Drive<TrafficCar6>());
		Assert.Equal(2, Drive<TrafficCar7>());
		Assert.Equal(2, Drive<TrafficCar8>());
	}

	// One physics step of half a second at speed 4 on an unrotated car; gives how far it went along z.
	static float Drive<T>() where T : MonoBehaviour {
		// dynamic lets one helper set speed, wheelTurnSpeed and wheels on script types that share
		// no base class declaring them.
		dynamic car = Add<T>("Traffic");
		Transform wheel = new Transform();
		car.speed = 4;
		car.wheelTurnSpeed = 5f;
		car.wheels = new[] { wheel };
		// 4 units a second for 0.5 s is 2 units, so cars 2 to 6 are expected to move toward
		// negative z.
		Scene.Frame(0.5f);
		Assert.Equal(Quaternion.Euler(10, 0, 0), wheel.rotation);
		return car.transform.position.z;
	}

	[Fact]
	public void HudShowsSpeedsDistanceTimeAndGoldAndKeepsTheHighestSpeed() {
		UserInterface ui = Add<UserInterface>("Car");
		CarController controller = ui.gameObject.AddComponent<CarController>();
		Text[] texts = { ui.SpeedText = new Text(), ui.MaxSpeedText = new Text(), ui.DistanceText = new Text(), ui.TimeText = new Text(), ui.GoldNoText = new Text() };
		ui.transform.position = new Vector3(21, 0, -131);
		for (int frame = 0; frame < 8; frame++) {
			// The car moves 10 units a second for four frames, then 4; the expected 12 and 30 show
			// the current reading and the kept highest.
			ui.transform.Translate(0, 0, frame < 4 ? 5 : 2);
			Scene.Frame(0.5f);
			ui.GoldNo = 7;
		}

		Assert.Equal(new[] { "12", "30", "35", "4", "7" }, texts.Select(t => t.text));
	}

	[Fact]
	public void SavedGoldIsLoadedIntoTotalGoldAndNothingSavedLoadsZero() {
		UserInterface ui = Add<UserInterface>("Car");
		// Nothing saved yet, so loading must replace 5 with 0.
		ui.TotalGold = 5;
		ui.LoadTheGame();
		Assert.Equal(0, ui.TotalGold);

		ui.TotalGold = 5;
		ui.GoldNo = 12;
		ui.SaveTheGame();
		ui.LoadTheGame();
		Assert.Equal(17, ui.TotalGold);
		Assert.Equal(0, ui.GoldNo);
	}

	[Fact]
	public void GarageButtonPlaysItsClips() {
		Animation animation = Add<Animation>("GarageButton");
		animation.clips.UnionWith(new[] { "GarageButtonAnim", "GarageButtonBackAnim" });
		GarageButtonScript script = animation.gameObject.AddComponent<GarageButtonScript>();
		// Start runs in this frame, before the button methods are called.
		Scene.Frame(0.1f);

		script.GarageButtonAnim();
		Assert.Equal("GarageButtonAnim", animation.playing);
		script.GaragetButtonBackAnim();
		Assert.Equal("GarageButtonBackAnim", animation.playing);
	}

	[Fact]
	public void BannerIsRequestedSmartSizeAtTheTopAtStartAndDestroyedWithTheScene() {
		Add<Banner>("Banner");
		Scene.Frame(0.1f);
		Assert.Contains("SmartBanner at Top", output.ToString());
		Scene.Clear();
		Assert.Equal(1, Count("Banner ca-app-pub-0000000000000000/0000000000 destroyed"));
	}

	[Fact]
	public void InterstitialIsShownOnceThreeSecondsAfterTheFirstFrameAndDestroyedWithTheScene() {
		Add<Interstitial>("Interstitial");
		// Frame adds the step before Start, so the first frame runs at 0.25 s; three seconds later
		// is 3.25 s, reached only by frame 13.
		Run(12, 0.25f);
		Assert.Equal(1, Count("AD LOADED XXX"));
		Assert.Equal(0, Count("SHOW AD XXX"));
		Run(1, 0.25f);
		Assert.Equal(1, Count("SHOW AD XXX"));
		Run(40, 0.25f);
		Assert.Equal(1, Count("SHOW AD XXX"));
		Scene.Clear();
		Assert.Equal(1, Count("Interstitial ca-app-pub-0000000000000000/0000000000 destroyed"));
	}
}
