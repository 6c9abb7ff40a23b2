using UnityEngine;

//Spawns enemies in a manner to look like movement
public class TrafficSpawner : MonoBehaviour {
	
	//stats are for communicator
	Communicator stats;
	private float lastSpawnTime;
	public float minDelay;
	public float maxDelay;
	private float delay;
	public GameObject[] spawners;
	public GameObject[] spawnableObjects;
	
	// Use this for initialization
	void Start () {
		stats = Communicator.GetInstance();
		// The first delay uses the inspector values. lastSpawnTime starts at 0, so the first spawn
		// comes after this delay.
		delay = Random.Range(minDelay, maxDelay);
	}
	
	/// <summary>
	/// Spawning runs only while the player is not crashed and gameState is 0.
	/// </summary>
	void LateUpdate () {
		//if the player isn't crashed or in the menus
		if(!stats.isCrashed && stats.gameState==0) {
			//calculate the time delay in between enemies
			minDelay = 2.2f + stats.playerSpeed * 0.2f;
			if(minDelay < 0.2f) {
				minDelay = 0.3f;
			} 
			maxDelay = 2.8f + stats.playerSpeed * 0.2f;
			if(maxDelay < 0.5f) {
				maxDelay = 0.5f;
			}
			
			
			//if enoungh time has passed and we have permission to spawn
			if(delay+lastSpawnTime < Time.timeSinceLevelLoad && stats.spawn) {
				
				//one lane roll for this spawn
				int lane = Random.Range(0,3);
				//choose 1 of 2 randomly
				if(Random.Range(0,2) == 0) {
					//randomly spawn 2
					if(lane == 0) {
						// Only the first spawnable object is used, and spawners must hold at least
						// three lane points.
						spawnableObjects[0].Spawn(spawners[0].transform.position, spawners[0].transform.rotation);
						spawnableObjects[0].Spawn(spawners[1].transform.position, spawners[1].transform.rotation);
					} else if(lane == 1) {
						spawnableObjects[0].Spawn(spawners[2].transform.position, spawners[2].transform.rotation);
						spawnableObjects[0].Spawn(spawners[1].transform.position, spawners[1].transform.rotation);
					} else if(lane==2) {
						spawnableObjects[0].Spawn(spawners[0].transform.position, spawners[0].transform.rotation);
						spawnableObjects[0].Spawn(spawners[2].transform.position, spawners[2].transform.rotation);
					}	
					// The timer restarts only after a spawn, and the next delay is drawn from the
					// current speed-based window.
					lastSpawnTime = Time.timeSinceLevelLoad;
					delay = Random.Range(minDelay, maxDelay);
				} else if(Random.Range(0,2) == 1) {
					
					//random spawn 1
					if(lane == 0) {
						spawnableObjects[0].Spawn(spawners[0].transform.position, spawners[0].transform.rotation);
					} else if(lane == 1) {
						spawnableObjects[0].Spawn(spawners[1].transform.position, spawners[1].transform.rotation);
					} else if(lane == 2) {
						spawnableObjects[0].Spawn(spawners[2].transform.position, spawners[2].transform.rotation);
					}
					lastSpawnTime = Time.timeSinceLevelLoad;
					delay = Random.Range(minDelay, maxDelay);
				} else {
					
					//spawn the second pattern
					//randomly spawn 2
					if(lane == 0) {
						spawnableObjects[0].Spawn(spawners[0].transform.position, spawners[0].transform.rotation);
						spawnableObjects[0].Spawn(spawners[1].transform.position, spawners[1].transform.rotation);
					} else if(lane == 1) {
						spawnableObjects[0].Spawn(spawners[2].transform.position, spawners[2].transform.rotation);
						spawnableObjects[0].Spawn(spawners[1].transform.position, spawners[1].transform.rotation);
					} else if(lane==2) {
						spawnableObjects[0].Spawn(spawners[0].transform.position, spawners[0].transform.rotation);
						spawnableObjects[0].Spawn(spawners[2].transform.position, spawners[2].transform.rotation);
					}	
					lastSpawnTime = Time.timeSinceLevelLoad;
					delay = Random.Range(minDelay, maxDelay);
				}
					
				
				
				
			}
			
			
		}
	}
	
	
	
}
