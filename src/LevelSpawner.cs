/*
 * Runs the round loop. It spawns a random level prefab and times the round. After 60 seconds it
 * clears the level, background, obstacles and enemies, restarts the clock, spawns a new random
 * level and raises the enemy spawner's difficulty.
 */
using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
	public static LevelSpawner instance;

	float startTime = 0.0f;
	float curTime = 0.0f;
	GameObject newlvl;
	public GameObject[] levels;
	bool restarted;
	GameObject[] obsts;
	GameObject[] enemies;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		CreateLevel ();		

		startTime = Time.time;	
	}

	void Update ()
	{
		if (GameObject.Find ("Player1").GetComponent<Controls> ().dead && GameObject.Find ("Player1").GetComponent<Controls> ().dead) {
		}

		// With startTime 10 and Time.time 75, the elapsed 65 seconds trigger a clear. ResetTime
		// drops the elapsed time back to about zero, so the clear does not repeat on the next
		// frame.
		if (GetSpendTime () > 60f && restarted == false) {
			Destroy (GameObject.Find ("CurrentLevel"));
			Destroy (GameObject.Find ("CurrentBG"));

			obsts = GameObject.FindGameObjectsWithTag ("obstacle");
			foreach (GameObject o in obsts){
				Destroy(o);
			}

			enemies = GameObject.FindGameObjectsWithTag ("enemy");
			foreach (GameObject o in enemies){
				Destroy(o);
			}
			ResetTime();
			CreateLevel();

			GameObject.Find("Spawner").GetComponent<EnemySpawner>().difficulty += 1;
		}
	}

	void CreateLevel(){
		int randomIndex = Random.Range(0, levels.Length);

		newlvl = Instantiate(levels[randomIndex]) as GameObject;
		newlvl.name = "CurrentLevel";
		restarted = false;
	}

	public float GetSpendTime (bool reset = false)
	{
		// Returns the seconds elapsed since startTime; passing true also restarts the clock after
		// the value is taken.
		curTime = Time.time - startTime;
		float timer = curTime;

		if (reset == true)
			startTime = Time.time;

		return timer;
	}

	public void ResetTime()
	{
		startTime = Time.time;
	}
}
