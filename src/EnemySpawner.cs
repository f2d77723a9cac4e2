using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
	public int difficulty = 1;
	public GameObject enemy;
	// Seconds between two enemies at difficulty 1
	float spawnDelay = 10f;

	float spawnTimer = 0;

	// Update is called once per frame
	void Update ()
	{
		spawnTimer += Time.deltaTime;

		// Difficulty 4 gives one enemy per 2.5 s; difficulty 0 divides to infinity, so none come.
		if (spawnTimer > spawnDelay / difficulty) {
			Instantiate(enemy, new Vector3(Random.Range(-8.0f, 8.0f), Random.Range(-5.0f, 3.0f), 0), Quaternion.identity);
			spawnTimer = 0f;
		}
	}
}
