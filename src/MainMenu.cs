/*
 * Runs the touch-driven main menu. Start sizes the GUI buttons from the screen dimensions and
 * applies the saved graphics level. Update checks the first touch each frame to start the game,
 * open store pages, show the leaderboard or switch graphics. The graphics level is stored under
 * the "graphics" preference (0 low, 1 high), and only one of the two toggle buttons is active at a
 * time to show the current level.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	
	#region Fields
	public GUITexture play;
	public GUITexture rate;
	public GUITexture more;
	public GUITexture leader;
	public GUITexture google;
	public GUITexture graphicsHigh;
	public GUITexture graphicsLow;
	public GUIText graphicsText;
	/// <summary>
	/// Holds the level-load time until the sign-in prompt fires; after that it is pushed far ahead
	/// so the prompt never repeats.
	/// </summary>
	private float startTime;
    public Light light;
	
	#endregion
	
	
	
	#region UnityMethods
		
	void Awake () {
		
		
	}
	
	// Use this for initialization
	void Start () {
		AdMobAndroid.init("");
		
		startTime = Time.timeSinceLevelLoad;
		
		// Sizes scale with the screen, e.g. on 1080x1920 a button is about 304 by 100 pixels.
		play.pixelInset = new Rect(0,0,Screen.width/3.556f,Screen.height/19.2f);
		rate.pixelInset = new Rect(0,0,Screen.width/3.556f,Screen.height/19.2f);
		more.pixelInset = new Rect(0,0,Screen.width/3.556f,Screen.height/19.2f);
		leader.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		google.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		graphicsLow.pixelInset = new Rect(0,0,Screen.width/3.556f,Screen.height/19.2f);
		graphicsHigh.pixelInset = new Rect(0,0,Screen.width/3.556f,Screen.height/19.2f);
		graphicsText.fontSize = Mathf.RoundToInt(Screen.width/17.78f);
        Debug.Log(PlayerPrefs.GetInt("graphics", 0) + "    " + light.shadows);
        // A missing preference defaults to 0, so the first run starts with low graphics; other
        // values leave both toggles as they are in the scene.
        if (PlayerPrefs.GetInt("graphics", 0) == 0 )
        {
            LowGraphics();
        }
        if (PlayerPrefs.GetInt("graphics", 0) == 1)
        {
             HighGraphics();
        }
	}
	
	// Update is called once per frame
	void Update () {
		//show google play services login sheet at start of game
		if(startTime+0.3f < Time.timeSinceLevelLoad) {
			gameServicesManager.getInstance().authenticateUser(); 
			startTime = 1000000000;
		}
		
		
		
		// Only the first touch is tested, and actions fire when it ends.
		if(Input.touchCount > 0) {
			if(play.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					Time.timeScale = 1;
					Application.LoadLevel(1);
				}
			}
			if(rate.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					//Code for RATE
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.cricketball");
				}
			}
			if(more.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					//code for MORE
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
				}
			}
			// Releasing on this button does nothing.
			if(google.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				}
			}
			if(leader.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					
					// If the user is not signed in, the tap asks them to sign in instead.
					if(gameServicesManager.getInstance().isUserLoggedIn()) {
						gameServicesManager.getInstance().showLeaderBoardUI();
					} else {
						gameServicesManager.getInstance().authenticateUser();
					}
				}
			}
			if(graphicsLow.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended && graphicsLow.gameObject.activeSelf) {
						HighGraphics();
						PlayerPrefs.SetInt("graphics", 1);
						PlayerPrefs.Save();
						// Returning stops this touch from reaching the high toggle, which is now
						// active and would switch straight back to low.
						return;
				}
			}
			if(graphicsHigh.HitTest(Input.GetTouch(0).position)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended && graphicsHigh.gameObject.activeSelf) {
						LowGraphics();
						PlayerPrefs.SetInt("graphics", 0);
						PlayerPrefs.Save();
				}
			}
		}
	}
	
	#endregion
	
	
	
	#region Methods
    //Change Graphics Level
	public void HighGraphics() {
        // Hard shadows on the referenced light are the only visual difference between levels.
        light.shadows = LightShadows.Hard;
        Debug.Log("high");
		graphicsLow.gameObject.SetActive(false);
		graphicsHigh.gameObject.SetActive(true);
			
			
	}
	
	public void LowGraphics() {
        Debug.Log("low");
        light.shadows = LightShadows.None;
		graphicsLow.gameObject.SetActive(true);
		graphicsHigh.gameObject.SetActive(false);
			
					
	}
	
	#endregion
}
