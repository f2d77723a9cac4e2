using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public int health;
	public GameObject destroyed;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Health may drop below zero. The destroyed prefab replaces this object on the next
		// Update.
		if (health <= 0){
			Instantiate(destroyed, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}

	public void DecreaseHealth(int value){

		health -= value;
	}
}
