/*
 * Same follower weapon as the handgun script, but it reads the "RB_Trigger_" axis. Each frame it
 * finds the owning player from its parent's name and sits half a unit in front of and above them.
 * On the trigger it fires one bullet per second carrying the owner's facing.
 */
using UnityEngine;

public class Shotgun : MonoBehaviour
{
	GameObject parent;
	string parentName;
	string playerNumber;

    public GameObject bulletPrefab;

	float shootTimer = 0;
    float shootDelay = 1f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		parentName = transform.parent.name;

		if(parentName == "Player1")
		{
			playerNumber = "1";
			parent = GameObject.Find("Player1");
		}

		if(parentName == "Player2")
		{
			playerNumber = "2";
			parent = GameObject.Find("Player2");
		}

		if(parent.GetComponent<Controls>().direction == "right"){
			transform.position = parent.transform.position + new Vector3(0.5f,0.5f,0);
		}

		if(parent.GetComponent<Controls>().direction == "left"){
			transform.position = parent.transform.position + new Vector3(-0.5f,0.5f,0);
		}

		shootTimer += Time.deltaTime;

		// With playerNumber "1" this reads "RB_Trigger_1". A press before a full second has passed
		// since the last shot does nothing.
		if (Input.GetAxis("RB_Trigger_" + playerNumber ) > 0 && shootTimer > shootDelay)
		{
			GameObject Bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity) as GameObject;

			if(parent.GetComponent<Controls>().direction == "right"){
				Bullet.GetComponent<Bullet>().direction = "right";
			}
			
			if(parent.GetComponent<Controls>().direction == "left"){
				Bullet.GetComponent<Bullet>().direction = "left";
			}

			shootTimer = 0f;
		}
	}
}
