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
		if (health <= 0){
			GameObject exploder = Instantiate(destroyed, transform.position, Quaternion.identity) as GameObject;
			Destroy(gameObject);
		}
	}

	public void DecreaseHealth(int value){

		health -= value;
	}
}
