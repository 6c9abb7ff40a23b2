/*
 * Exercises the game scripts through Program by building a scene, faking touches or frames, and
 * checking component fields, PlayerPrefs, Application and the play-services counters. The scene
 * list, Time, Input, PlayerPrefs, Communicator and the services singleton are all static and
 * outlive each test. For that reason, the tests reset what they depend on and read the counters
 * relative to their starting values.
 */
using UnityEngine;
using Xunit;

//The engine's state (Time, Input, PlayerPrefs) is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	
	[Fact]
	public void OpeningSizesButtonsAndAppliesSavedGraphics() {
		PlayerPrefs.DeleteAll();
		MainMenu menu = Program.BuildMenu();
		// The sizes follow the stub's 1080×1920 screen and are rounded because they are computed
		// as floats.
		Assert.Equal(304, System.Math.Round(menu.play.pixelInset.width));
		Assert.Equal(100, System.Math.Round(menu.play.pixelInset.height));
		Assert.Equal(108, menu.leader.pixelInset.width);
		Assert.Equal(61, menu.graphicsText.fontSize);
		Assert.Equal(LightShadows.None, menu.light.shadows);
		Assert.True(menu.graphicsLow.gameObject.activeSelf);
		Assert.False(menu.graphicsHigh.gameObject.activeSelf);
		
		// The value is saved before the second build, so its Start reads 1.
		PlayerPrefs.SetInt("graphics", 1);
		menu = Program.BuildMenu();
		Assert.Equal(LightShadows.Hard, menu.light.shadows);
		Assert.False(menu.graphicsLow.gameObject.activeSelf);
	}
	
	[Fact]
	public void TappingGraphicsSwitchesOnceAndSaves() {
		PlayerPrefs.DeleteAll();
		MainMenu menu = Program.BuildMenu();
		// A touch that only begins changes nothing, and just the Ended phase switches.
		Program.Tap(menu.graphicsLow, TouchPhase.Began);
		Assert.Equal(LightShadows.None, menu.light.shadows);
		
		Program.Tap(menu.graphicsLow, TouchPhase.Ended);
		Assert.Equal(LightShadows.Hard, menu.light.shadows);
		Assert.False(menu.graphicsLow.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("graphics", 0));
		
		// The graphicsHigh button now sits on the same spot. Reading with a default of 1 proves
		// that a 0 was actually stored.
		Program.Tap(menu.graphicsHigh, TouchPhase.Ended);
		Assert.Equal(LightShadows.None, menu.light.shadows);
		Assert.True(menu.graphicsLow.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("graphics", 1));
	}
	
	[Fact]
	public void PlayLoadsLevelOneAndRateAndMoreOpenTheirPages() {
		MainMenu menu = Program.BuildMenu();
		// timeScale is zeroed so the test can show that play restores it to 1.
		Time.timeScale = 0;
		Program.Tap(menu.play, TouchPhase.Ended);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Application.loadedLevel);
		Program.Tap(menu.rate, TouchPhase.Ended);
		Assert.Contains("/details?id=", Application.openedURL);
		Program.Tap(menu.more, TouchPhase.Ended);
		Assert.Contains("/developer?id=", Application.openedURL);
	}
	
	[Fact]
	public void SignInIsAskedOnceAfterThreeTenthsOfASecond() {
		gameServicesManager services = gameServicesManager.getInstance();
		int asked = services.signInRequests;
		Program.BuildMenu();
		// After 0.25 s there is still no request; crossing 0.3 s gives exactly one request, and a
		// further second adds none.
		Program.Run(0.25f);
		Assert.Equal(asked, services.signInRequests);
		Program.Run(0.1f);
		Assert.Equal(asked + 1, services.signInRequests);
		Program.Run(1f);
		Assert.Equal(asked + 1, services.signInRequests);
	}
	
	[Fact]
	public void LeaderSignsInFirstThenShowsTheLeaderboard() {
		gameServicesManager services = gameServicesManager.getInstance();
		// The user is forced to be signed out, so the first tap has to sign in instead of showing
		// the board.
		services.loggedIn = false;
		int shown = services.leaderBoardShows;
		MainMenu menu = Program.BuildMenu();
		Program.Tap(menu.leader, TouchPhase.Ended);
		Assert.True(services.isUserLoggedIn());
		Assert.Equal(shown, services.leaderBoardShows);
		Program.Tap(menu.leader, TouchPhase.Ended);
		Assert.Equal(shown + 1, services.leaderBoardShows);
	}
	
	[Fact]
	public void RoadPatchLeftByThePlayerMovesThePreviousPatch() {
		Program.BuildLevel();
		RoadScript road = Program.roads[1];
		// The exit of a non-player collider leaves the previous patch at 0.
		road.gameObject.SendMessage("OnTriggerExit", new GameObject("Car").AddComponent<Collider>());
		Assert.Equal(0, road.previousRoadPatch.transform.position.z);
		road.gameObject.SendMessage("OnTriggerExit", Program.player.GetComponent<Collider>());
		// The previous patch lands one patch length beyond this one: 15.36 + 15.36 = 30.72.
		Assert.Equal(30.72f, road.previousRoadPatch.transform.position.z);
	}
	
	[Fact]
	public void TextureOffsetMovesEachFrameAndResetsAtZeroSpeed() {
		Program.BuildLevel();
		Material mat = Program.ground.mat;
		Program.ground.moveConstant = 0.25f;
		// The frames are sent directly rather than through Run, so the player does not move and no
		// patch is exited.
		Program.Frame();
		Program.Frame();
		Assert.Equal(1.5f, mat.GetTextureOffset("_MainTex").x);
		Program.ground.moveConstant = 0;
		Program.Frame();
		Assert.Equal(1f, mat.GetTextureOffset("_MainTex").x);
	}
	
	[Fact]
	public void TexturePickedAgainWhenGroundIsEnabled() {
		Program.BuildLevel();
		Material mat = Program.ground.mat;
		TextureSelector selector = Program.ground.gameObject.GetComponent<TextureSelector>();
		Assert.Contains(mat.mainTexture, selector.textures);
		// Clearing the texture between the two calls proves that the false-to-true switch, which
		// sends OnEnable, picks a texture again.
		selector.gameObject.SetActive(false);
		mat.mainTexture = null;
		selector.gameObject.SetActive(true);
		Assert.Contains(mat.mainTexture, selector.textures);
	}
	
	[Fact]
	public void TrafficSpawnsAtLanePointsAfterEachDelay() {
		// The seed is fixed before BuildLevel so that the delays drawn from Start onward repeat on
		// every run.
		Random.seed = 7;
		Communicator.GetInstance().playerSpeed = 5;
		Program.BuildLevel();
		int cars = 0;
		//the first delay is 1 s shorter
		float lastSpawn = -1;
		// 900 frames of 1/30 s cover 30 s.
		for(int frame = 0; frame < 900; frame++) {
			Program.Frame();
			int now = Program.Cars().Count;
			if(now > cars) {
				Assert.True(now - cars <= 2);
				Assert.InRange(Time.timeSinceLevelLoad - lastSpawn, 3.2f, 3.9f);
				lastSpawn = Time.timeSinceLevelLoad;
				cars = now;
			}
		}
		// The speed is reset so that later tests start from 0.
		Communicator.GetInstance().playerSpeed = 0;
		Assert.True(cars >= 4);
		foreach(GameObject car in Program.Cars()) {
			// Vector3 is a struct, so Equals compares x, y and z, and each car must sit exactly on
			// a lane point.
			Assert.Contains(Program.traffic.spawners, lane => lane.transform.position.Equals(car.transform.position));
		}
	}
	
	[Fact]
	public void TrafficWaitsForTheDelayAndStopsWhenNotPlaying() {
		Communicator stats = Communicator.GetInstance();
		Program.BuildLevel();
		// With lastSpawn starting at −1 and gaps of at least 3.2, no car can appear before 2.2 s,
		// so 2 s stays empty.
		Program.Run(2f);
		stats.isCrashed = true;
		// Each block changes one condition and restores it afterwards, so every block tests a
		// single reason for spawning nothing.
		Program.Run(5f);
		stats.isCrashed = false;
		stats.gameState = 1;
		Program.Run(5f);
		stats.gameState = 0;
		stats.spawn = false;
		Program.Run(5f);
		stats.spawn = true;
		Assert.Empty(Program.Cars());
	}
}
