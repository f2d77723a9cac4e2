/*
 * Builds a level's layout. It spawns the background as "CurrentBG", the name LevelSpawner
 * destroys, then scatters a random number of random obstacle prefabs.
 */
using UnityEngine;

public class Tennis : MonoBehaviour {
	public GameObject[] obstacles;
	// Number of min obstacles
	public int minObstacles;
	// Number of max obstacles
	public int maxObstacles;
	// Background
	public GameObject background;

	// Use this for initialization
	void Start () {

		GameObject bg = Instantiate(background) as GameObject;
		bg.name = "CurrentBG";
		// The integer Random.Range excludes its upper bound, so the +1 makes maxObstacles
		// reachable.
		int numOfObstacles = Random.Range(minObstacles, maxObstacles+1);

		for (int i = 0; i < numOfObstacles; i++) {
			int randomIndex = Random.Range(0, obstacles.Length);
			// Obstacles land 3 to 8 units from the centre at heights -5 to 3. They are mirrored to
			// the left when negative is 0.
			Vector3 randomTrans = new Vector3(Random.Range(3.0f, 8.0f), Random.Range(-5.0f, 3.0f), 0);
			int negative = Random.Range(0,2);
			if(negative == 0){
				Instantiate(obstacles[randomIndex], new Vector3(-randomTrans.x, randomTrans.y, randomTrans.z), Quaternion.identity);
			}
			else{
				Instantiate(obstacles[randomIndex], new Vector3(randomTrans.x, randomTrans.y, randomTrans.z), Quaternion.identity);
			}
		}
	}
}
