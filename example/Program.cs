/*
 * Runs the game scripts outside the engine by building each scene from bare GameObjects and
 * broadcasting Start, Update and LateUpdate to every active object. Main builds the menu, runs a
 * second of frames and taps each button named on the command line. If a tap loaded level 1, it
 * then builds the level, drives the player for five seconds and prints the road, ground and
 * traffic state. The static fields, GameObject.sceneObjects, Time.timeSinceLevelLoad and
 * Input.touches are shared with the tests, and every Build method must start with LoadScene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Plays the engine's part: builds the scenes' objects and sends them the engine's messages.
public class Program {
	
	public const float frameTime = 1f / 30;
	public static MainMenu menu;
	public static GameObject player;
	public static RoadScript[] roads;
	public static TextureMovementScript ground;
	public static TrafficSpawner traffic;
	
	public static void Main(string[] args) {
		BuildMenu();
		Run(1f);
		foreach(string button in args) {
			Console.WriteLine("tap " + button);
			// "graphics" maps to the graphicsLow field, and any other argument must be the exact
			// name of a MainMenu field, or GetField returns null and GetValue throws.
			Tap((GUITexture)typeof(MainMenu).GetField(button == "graphics" ? "graphicsLow" : button).GetValue(menu), TouchPhase.Ended);
		}
		// loadedLevel only changes through Application.LoadLevel, so the level is built only after
		// a tap asked for it.
		if(Application.loadedLevel == 1) {
			BuildLevel();
			Run(5f);
			Console.WriteLine("roads at z " + roads[0].transform.position.z + " and " + roads[1].transform.position.z);
			Console.WriteLine("ground " + ground.mat.mainTexture.name + " at offset x " + ground.mat.GetTextureOffset("_MainTex").x + ", " + Cars().Count + " cars spawned");
		}
	}
	
	//level 0: the main menu
	public static MainMenu BuildMenu() {
		LoadScene();
		menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.play = Button("play", 0.36f, 0.6f);
		menu.rate = Button("rate", 0.36f, 0.5f);
		menu.more = Button("more", 0.36f, 0.4f);
		// Both graphics buttons sit on the same point; the tests expect only one of them to stay
		// active after Start.
		menu.graphicsHigh = Button("graphicsHigh", 0.36f, 0.3f);
		menu.graphicsLow = Button("graphicsLow", 0.36f, 0.3f);
		menu.leader = Button("leader", 0.1f, 0.1f);
		menu.google = Button("google", 0.8f, 0.1f);
		menu.graphicsText = new GameObject("graphicsText").AddComponent<GUIText>();
		menu.light = new GameObject("Light").AddComponent<Light>();
		// Start is broadcast only after every field is assigned, so the scripts see a complete
		// scene.
		Send("Start");
		return menu;
	}
	
	//level 1: two road patches that leapfrog, the ground and the traffic
	public static void BuildLevel() {
		LoadScene();
		player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.transform.position = new Vector3(0, 0, 1);
		roads = new RoadScript[] { new GameObject("Road0").AddComponent<RoadScript>(), new GameObject("Road1").AddComponent<RoadScript>() };
		// The patches are 15.36 apart, and each one's previous patch is the other, so the two
		// leapfrog one another.
		roads[1].transform.position = new Vector3(0, 0, 15.36f);
		roads[0].previousRoadPatch = roads[1].gameObject;
		roads[1].previousRoadPatch = roads[0].gameObject;
		GameObject grass = new GameObject("Ground");
		grass.AddComponent<Renderer>();
		grass.AddComponent<TextureSelector>().textures = new Texture2D[] { new Texture2D { name = "grass" }, new Texture2D { name = "sand" } };
		ground = grass.AddComponent<TextureMovementScript>();
		ground.mat = grass.renderer.material;
		ground.moveConstant = 0.01f;
		traffic = new GameObject("Traffic").AddComponent<TrafficSpawner>();
		traffic.minDelay = 2.2f;
		traffic.maxDelay = 2.8f;
		// Lane i sits at x = 3i − 3, giving −3, 0 and 3, all at z 60.
		traffic.spawners = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			traffic.spawners[i] = new GameObject("Lane" + i);
			traffic.spawners[i].transform.position = new Vector3(i * 3 - 3, 0, 60);
		}
		GameObject car = new GameObject("Car");
		// The template car is inactive, so Send skips it, and its name lacks "(Clone)", so Cars()
		// does not count it.
		car.SetActive(false);
		traffic.spawnableObjects = new GameObject[] { car };
		Send("Start");
	}
	
	public static List<GameObject> Cars() {
		return GameObject.sceneObjects.FindAll(o => o.name == "Car(Clone)");
	}
	
	static void LoadScene() {
		// Objects from the old scene stop getting messages, and a null player keeps Run from
		// moving a stale player in the menu.
		GameObject.sceneObjects.Clear();
		Time.timeSinceLevelLoad = 0;
		player = null;
	}
	
	static GUITexture Button(string name, float x, float y) {
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		return button.AddComponent<GUITexture>();
	}
	
	static void Send(string message) {
		// The loop runs over a copy because handlers can create objects mid-loop, which would
		// break a foreach over the live list. New objects are reached on the next call.
		foreach(GameObject o in GameObject.sceneObjects.ToArray()) {
			if(o.activeSelf) {
				o.SendMessage(message);
			}
		}
	}
	
	public static void Frame() {
		// Time moves before Update, so the first Update already sees 1/30 s.
		Time.timeSinceLevelLoad += frameTime;
		Send("Update");
		Send("LateUpdate");
	}
	
	//frames; in level 1 the player drives on, passing the road patches
	public static void Run(float seconds) {
		for(float t = 0; t < seconds; t += frameTime) {
			if(player != null) {
				float z = player.transform.position.z;
				// The player moves 20 units per second, which is about 0.667 per frame.
				player.transform.position = new Vector3(0, 0, z + 20 * frameTime);
				foreach(RoadScript road in roads) {
					// The player has crossed a patch's origin this frame when it lies in (old z,
					// new z]. For example, a road at 15.36 is exited on the step from about 15.0
					// to 15.67.
					if(z < road.transform.position.z && road.transform.position.z <= player.transform.position.z) {
						road.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
					}
				}
			}
			Frame();
		}
	}
	
	//a touch on the button's middle for one frame
	public static void Tap(GUITexture button, TouchPhase phase) {
		// For the play button, which is at x 0.36 with a 304-pixel inset, this gives 0.36 × 1080 +
		// 152 = 540.8.
		Vector2 middle = new Vector2(button.transform.position.x * Screen.width + button.pixelInset.width / 2, button.transform.position.y * Screen.height + button.pixelInset.height / 2);
		Input.touches = new Touch[] { new Touch { position = middle, phase = phase } };
		Frame();
		// The touch lasts for exactly one Frame.
		Input.touches = new Touch[0];
	}
}
