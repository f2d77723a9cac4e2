/*
 * Moves a fired bullet each frame along directionVec, with x mirrored when direction is "left", at
 * bulletSpeed units a second, and removes it once lifeTime runs out. It damages the first obstacle
 * in scene order, else the first enemy, through Obstacle.DecreaseHealth(damage), else the first
 * player through Controls.DecreaseHealth, and any hit ends the bullet. The shooter found in Start
 * is never hit.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public string direction = "right";
	public float lifeTime = 1f;
	public int damage = 1;
	public float bulletSpeed = 12f;
	public Vector3 directionVec = new Vector3(1, 0, 0);

	GameObject shooter;

	// The player nearest to where the bullet starts fired it
	void Start ()
	{
		GameObject player1 = GameObject.Find("Player1");
		GameObject player2 = GameObject.Find("Player2");

		shooter = player2;

		// On equal distances Player2 counts as the shooter.
		if(Mathf.Abs(player1.transform.position.x - transform.position.x) < Mathf.Abs(player2.transform.position.x - transform.position.x)){
			shooter = player1;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		Vector3 move = directionVec;

		if (direction == "left") {
			move = new Vector3(-directionVec.x, directionVec.y, directionVec.z);
		}

		transform.position += move * bulletSpeed * Time.deltaTime;

		lifeTime -= Time.deltaTime;

		if (lifeTime <= 0) {
			Destroy(gameObject);
		}

		GameObject target = Reached("obstacle");

		if (target == null) {
			target = Reached("enemy");
		}

		if (target != null) {
			target.GetComponent<Obstacle>().DecreaseHealth(damage);
			Destroy(gameObject);
			return;
		}

		target = Reached("Player");

		if (target != null) {
			target.GetComponent<Controls>().DecreaseHealth();
			Destroy(gameObject);
		}
	}

	// The box PickUp uses for pickups
	GameObject Reached(string tag)
	{
		foreach (GameObject o in GameObject.FindGameObjectsWithTag(tag)){
			// A hit means within 0.3 in x and 0.5 in y of the bullet.
			if(o != shooter &&
			   o.transform.position.y >= transform.position.y - 0.5f &&
			   o.transform.position.y <= transform.position.y + 0.5f &&
			   o.transform.position.x <= transform.position.x + 0.3f &&
			   o.transform.position.x >= transform.position.x - 0.3f)
			{
				return o;
			}
		}

		return null;
	}
}
