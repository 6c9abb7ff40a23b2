//Stand-in for the AdMob Android ad plugin: no ads are shown here, it only says they were started.
public class AdMobAndroid {
	
	public static void init(string publisherId) {
		System.Console.WriteLine("AdMob: ads started");
	}
}
