//The game's shared state: the player and the menus write it, the spawner reads it
public class Communicator {
	
	private static Communicator instance = new Communicator();
	public bool isCrashed = false;
	//0 while playing
	public int gameState = 0;
	public float playerSpeed = 0;
	//permission to spawn traffic
	public bool spawn = true;
	
	public static Communicator GetInstance() {
		return instance;
	}
}
