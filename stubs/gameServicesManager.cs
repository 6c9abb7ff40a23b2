//Stand-in for the Google Play games services plugin (sign-in and leaderboard): nothing leaves the machine.
public class gameServicesManager {
	
	private static gameServicesManager instance = new gameServicesManager();
	public bool loggedIn;
	public int signInRequests;
	public int leaderBoardShows;
	
	public static gameServicesManager getInstance() {
		return instance;
	}
	
	public void authenticateUser() {
		signInRequests++;
		loggedIn = true;
		System.Console.WriteLine("Play games: user signed in");
	}
	
	public bool isUserLoggedIn() {
		return loggedIn;
	}
	
	public void showLeaderBoardUI() {
		leaderBoardShows++;
		System.Console.WriteLine("Play games: leaderboard shown");
	}
}
