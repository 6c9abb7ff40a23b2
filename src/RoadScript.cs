using UnityEngine;

//Road manager
public class RoadScript : MonoBehaviour {
	
	public GameObject previousRoadPatch;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//called when an object goes past this road patch position
	public void OnTriggerExit(Collider other) {
			
		// The patch behind jumps 30.72 forward, so a z of 10 becomes 40.72. Patch length must
		// match this step.
		if(other.tag=="Player") {
			
			//move the road forward
			previousRoadPatch.transform.position = new Vector3(previousRoadPatch.transform.position.x, previousRoadPatch.transform.position.y, previousRoadPatch.transform.position.z +30.72f);
		}
	}
}
